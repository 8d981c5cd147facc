using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid cell on a shelf that figures can stand on. The level's nodes are kept in one list;
/// Analyze links each to the nodes beside it in its row.
/// </summary>
public class Node
{
	public int x;
	public int y;
	public Shelf shelf;

	/// <summary>
	/// The nodes in the cells to the left (x - 1) and right (x + 1) in the same row, or null.
	/// </summary>
	public Node left;
	public Node right;

	public static List<Node> all = new List<Node>();
	/// <summary>
	/// The nodes on the spawner shelves, set by Shelf.Add.
	/// </summary>
	public static Node[] startNodes = new Node[3];
	public static Node[] endNodes = new Node[2];

	public Node(int x, int y, Shelf shelf)
	{
		this.x = x;
		this.y = y;
		this.shelf = shelf;
	}

	public static Node Add(Node node)
	{
		all.Add(node);
		return node;
	}

	/// <summary>
	/// Forgets every node, the spawner ones included.
	/// </summary>
	public static void Clear()
	{
		all.Clear();
		for (int i = 0; i < startNodes.Length; i++) startNodes[i] = null;
		for (int i = 0; i < endNodes.Length; i++) endNodes[i] = null;
	}

	/// <summary>
	/// Links every node to its row neighbours, whichever shelf they are on; where two nodes share
	/// a cell, the one added first is taken.
	/// </summary>
	public static void Analyze()
	{
		foreach (Node node in all)
		{
			node.left = null;
			node.right = null;
			foreach (Node other in all)
			{
				if (other.y != node.y) continue;
				if (other.x == node.x - 1 && node.left == null) node.left = other;
				if (other.x == node.x + 1 && node.right == null) node.right = other;
			}
		}
	}
}
