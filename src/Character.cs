/*
 * Base for the enemy types: holds hit points and a grid cell, and maps the row yBox to a named
 * plane.
 */
using UnityEngine;

public class Character : MonoBehaviour {

	public int HP;
	public int Shield;
	const string topPlane = "Air";
	const string centerPlane = "Ground";
	const string bottomPlane = "Reverse";

	public static bool faceRight = true;
	public static bool faceLeft = false;

	public static int Stages;

	//To check if they should move
	public bool? CanMove;
	//to check if they should hit
	public bool? CanHit;

	public bool? IsInvul;

	public int xBox = 1;
	public int yBox = 1;

	/// <summary>
	/// Row 0 gives Air, 1 Ground and 2 Reverse; any other yBox returns null.
	/// </summary>
	public virtual string WhatPlane ()
	{
		switch (yBox) {
			case 0:
				return topPlane;
			case 1:
				return centerPlane;
			case 2:
				return bottomPlane;
		}
		return null;
	}
}
