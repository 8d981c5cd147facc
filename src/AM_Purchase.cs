/*
 * Result codes for a purchase request and for purchase setup, zero meaning OK.
 */
using UnityEngine;

public enum AM_BUY_ERROR
{
	OK = 0,
	WASNT_INIT,
	CANT_MAKE_PAYMENTS,
	NOT_PREVIOUS_COMPLETE,
	NO_CALLBACK,
}

public enum AM_INIT_ERROR
{
	OK = 0,
	WAS_INIT,
	INITIALIZING,
	NOT_SUPPORTED,
}
