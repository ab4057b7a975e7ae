/*
 * Holds a widget's four corner points and the screen rectangle they span.
 */
using UnityEngine;

public class VO_Pozisyon
{
	public string name;

	public Vector3 pos_sagUst;

	public Vector3 pos_sagAlt;

	public Vector3 pos_solUst;

	public Vector3 pos_solAlt;

	public Rect area;

	public Vector3 rawPos;
}
