/*
 * Sized element with no behavior of its own; it only inherits layout, hit testing and input
 * forwarding to its children.
 */
using UnityEngine;

public class IF_Container : IF_ElementSized
{
}
