/*
 * Turns touch drags on an on-screen wheel sprite into a steering angle. Each frame, Update
 * rebuilds the sprite's screen rectangle through PosHesapla and tracks a touch that begins inside
 * it by finger id. The change in that touch's angle around the wheel centre rotates the wheel,
 * clamped to ±maximumAngle. After release, the angle eases back to zero at wheelFreeSpeed degrees
 * per second and is applied as the sprite's Z rotation.
 */
using System;
using UnityEngine;

public class SteeringWhellController : MonoBehaviour
{
	public Texture2D wheelTexture;

	public float maximumAngle = 500f;

	public float wheelSize = 256f;

	public Vector2 deltaPivot = Vector2.zero;

	private float wheelAngle;

	private float wheelAngleVal;

	public UILabel label;

	public float wheelFreeSpeed = 200f;

	private bool wheelBeingHeld;

	private Rect wheelPosition;

	private int touchId = -1;

	private Vector2 wheelCenter;

	private float wheelTempAngle;

	public UI2DSprite direksyon;

	public Camera cam;

	private UIPanel panel;

	private VO_Pozisyon direksyon_area;

	private void Start()
	{
		wheelBeingHeld = false;
		wheelAngle = 0f;
		panel = NGUITools.FindInParents<UIPanel>(direksyon.gameObject);
		cam = NGUITools.FindCameraForLayer(direksyon.gameObject.layer);
		// The centre is measured only once, here, so if the sprite later moves on screen, drag
		// angles are taken around a stale point.
		Vector3 screenCenter = cam.GetComponent<Camera>().WorldToScreenPoint(direksyon.transform.position);
		wheelCenter = new Vector2(screenCenter.x, screenCenter.y);
	}

	private void Update()
	{
		VO_Pozisyon pozisyon = PosHesapla(direksyon.transform);
		wheelPosition = pozisyon.area;
		if (pozisyon != null)
		{
			Debug.DrawLine(pozisyon.pos_solUst, pozisyon.pos_sagUst, Color.red);
			Debug.DrawLine(pozisyon.pos_solUst, pozisyon.pos_solAlt, Color.red);
			Debug.DrawLine(pozisyon.pos_sagUst, pozisyon.pos_sagAlt, Color.red);
			Debug.DrawLine(pozisyon.pos_solAlt, pozisyon.pos_sagAlt, Color.red);
		}
		print(wheelAngle);
		if (wheelBeingHeld)
		{
			Vector2 touchPosition = Vector2.zero;
			foreach (Touch touch in Input.touches)
			{
				if (touch.fingerId == touchId)
				{
					touchPosition = touch.position;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						wheelBeingHeld = false;
					}
				}
			}
			// Vector2.Angle is unsigned (0 to 180), so the touch's side of the centre supplies the
			// sign. For example, a drag from straight above (0) to the right (90) subtracts 90.
			float touchAngle = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			// Touches within 20 pixels of the centre give unstable angles and are not applied,
			// though the reference angle is still updated below.
			if (Vector2.Distance(touchPosition, wheelCenter) > 20f)
			{
				if (touchPosition.x > wheelCenter.x)
				{
					wheelAngle -= touchAngle - wheelTempAngle;
				}
				else
				{
					wheelAngle += touchAngle - wheelTempAngle;
				}
			}
			if (wheelAngle > maximumAngle)
			{
				wheelAngle = maximumAngle;
			}
			else if (wheelAngle < -maximumAngle)
			{
				wheelAngle = -maximumAngle;
			}
			wheelTempAngle = touchAngle;
		}
		else
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && wheelPosition.Contains(new Vector2(touch.position.x, touch.position.y)))
				{
					wheelBeingHeld = true;
					wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
					touchId = touch.fingerId;
				}
			}
			if (!Mathf.Approximately(0f, wheelAngle))
			{
				// For example, 200 degrees per second at 0.02 s per frame gives a 4 degree step.
				// Once the remaining angle is smaller than the step, it snaps to zero.
				float step = wheelFreeSpeed * Time.deltaTime;
				if (Mathf.Abs(step) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0f;
					return;
				}
				if (wheelAngle > 0f)
				{
					wheelAngle -= step;
				}
				else
				{
					wheelAngle += step;
				}
			}
		}
		// Normalised and inverted into the range -1 to 1: an angle of 250 with a maximum of 500
		// gives -0.5.
		wheelAngleVal = wheelAngle / maximumAngle * -1f;
		label.text = wheelAngle.ToString() + ":::" + wheelAngleVal;
		direksyon.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, wheelAngle));
	}

	/// <summary>
	/// Places the widget centre in panel units relative to the panel centre, using the anchor
	/// corner and its relativeOffset. It then builds the corners from the widget size, scales them
	/// to world space, and projects two corners into a screen rectangle. For TopLeft on a 1280x720
	/// panel with offset (0.1, 0.1): x = -640 + 128 = -512 and y = -(-360 - 72) = 432.
	/// </summary>
	private VO_Pozisyon PosHesapla(Transform tt)
	{
		UIAnchor anchor = tt.GetComponent<UIAnchor>();
		float x = 0f;
		float y = 0f;
		switch (anchor.side)
		{
		case UIAnchor.Side.TopLeft:
			x = -panel.width / 2f + panel.width * anchor.relativeOffset.x;
			y = -panel.height / 2f - panel.height * anchor.relativeOffset.y;
			y *= -1f;
			break;
		case UIAnchor.Side.TopRight:
			x = -panel.width / 2f - panel.width * anchor.relativeOffset.x;
			x *= -1f;
			y = -panel.height / 2f - panel.height * anchor.relativeOffset.y;
			y *= -1f;
			break;
		case UIAnchor.Side.BottomRight:
			x = -panel.width / 2f - panel.width * anchor.relativeOffset.x;
			x *= -1f;
			y = -panel.height / 2f + panel.height * anchor.relativeOffset.y;
			break;
		case UIAnchor.Side.BottomLeft:
			x = -panel.width / 2f + panel.width * anchor.relativeOffset.x;
			y = -panel.height / 2f + panel.height * anchor.relativeOffset.y;
			break;
		}
		// Anchor sides other than the four corners leave x and y at zero, which is the panel
		// centre.
		float width = tt.GetComponent<UIWidget>().width;
		float height = tt.GetComponent<UIWidget>().height;
		VO_Pozisyon pozisyon = new VO_Pozisyon();
		pozisyon.pos_sagUst = convert(new Vector3(width / 2f + x, height / 2f + y, 0f));
		pozisyon.pos_sagAlt = convert(new Vector3(width / 2f + x, -height / 2f + y, 0f));
		pozisyon.pos_solAlt = convert(new Vector3(-width / 2f + x, -height / 2f + y, 0f));
		pozisyon.pos_solUst = convert(new Vector3(-width / 2f + x, height / 2f + y, 0f));
		Vector3 bottomLeft = cam.GetComponent<Camera>().WorldToScreenPoint(pozisyon.pos_solAlt);
		Vector3 topRight = cam.GetComponent<Camera>().WorldToScreenPoint(pozisyon.pos_sagUst);
		// Abs keeps the width and height positive so that Contains in Update can match touches.
		pozisyon.area = new Rect(bottomLeft.x, bottomLeft.y, Mathf.Abs(bottomLeft.x - topRight.x), Mathf.Abs(bottomLeft.y - topRight.y));
		return pozisyon;
	}

	private Vector3 convert(Vector3 po)
	{
		return new Vector3(po.x * 0.002777778f, po.y * 0.002777778f, 0f);
	}

	private Vector3 convertScreenSpace(Vector3 po)
	{
		return cam.GetComponent<Camera>().WorldToScreenPoint(new Vector3(po.x * 0.002777778f, po.y * 0.002777778f, 0f));
	}
}
