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
		Vector3 vector = cam.GetComponent<Camera>().WorldToScreenPoint(direksyon.transform.position);
		wheelCenter = new Vector2(vector.x, vector.y);
	}

	private void Update()
	{
		VO_Pozisyon vO_Pozisyon = PosHesapla(direksyon.transform);
		wheelPosition = vO_Pozisyon.area;
		if (vO_Pozisyon != null)
		{
			Debug.DrawLine(vO_Pozisyon.pos_solUst, vO_Pozisyon.pos_sagUst, Color.red);
			Debug.DrawLine(vO_Pozisyon.pos_solUst, vO_Pozisyon.pos_solAlt, Color.red);
			Debug.DrawLine(vO_Pozisyon.pos_sagUst, vO_Pozisyon.pos_sagAlt, Color.red);
			Debug.DrawLine(vO_Pozisyon.pos_solAlt, vO_Pozisyon.pos_sagAlt, Color.red);
		}
		print(wheelAngle);
		if (wheelBeingHeld)
		{
			Vector2 vector = default(Vector2);
			foreach (Touch touch in Input.touches)
			{
				if (touch.fingerId == touchId)
				{
					vector = touch.position;
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						wheelBeingHeld = false;
					}
				}
			}
			// Vector2.Angle is unsigned, 0 to 180, so which side of the centre the finger is on
			// decides the turn direction below.
			float num = Vector2.Angle(Vector2.up, vector - wheelCenter);
			// Touches within 20 pixels of the centre are ignored, because there a small move
			// swings the angle sharply.
			if (Vector2.Distance(vector, wheelCenter) > 20f)
			{
				if (vector.x > wheelCenter.x)
				{
					wheelAngle -= num - wheelTempAngle;
				}
				else
				{
					wheelAngle += num - wheelTempAngle;
				}
			}
			// The angle is clamped to ±maximumAngle degrees; 500 allows more than a full turn each
			// way.
			if (wheelAngle > maximumAngle)
			{
				wheelAngle = maximumAngle;
			}
			else if (wheelAngle < 0f - maximumAngle)
			{
				wheelAngle = 0f - maximumAngle;
			}
			// Only the change since the last frame is applied, so grabbing the wheel off-centre
			// does not make it jump.
			wheelTempAngle = num;
		}
		else
		{
			foreach (Touch touch2 in Input.touches)
			{
				// Only a fresh touch inside the wheel's screen rectangle grabs it. Its fingerId is
				// kept so other fingers are ignored.
				if (touch2.phase == TouchPhase.Began && wheelPosition.Contains(new Vector2(touch2.position.x, touch2.position.y)))
				{
					wheelBeingHeld = true;
					wheelTempAngle = Vector2.Angle(Vector2.up, touch2.position - wheelCenter);
					touchId = touch2.fingerId;
				}
			}
			if (!Mathf.Approximately(0f, wheelAngle))
			{
				// The wheel springs back at wheelFreeSpeed degrees per second, e.g. 200 × 0.016 s
				// ≈ 3.2 degrees per frame. A step larger than the remaining angle snaps it to
				// zero.
				float num2 = wheelFreeSpeed * Time.deltaTime;
				if (Mathf.Abs(num2) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0f;
					return;
				}
				if (wheelAngle > 0f)
				{
					wheelAngle -= num2;
				}
				else
				{
					wheelAngle += num2;
				}
			}
		}
		// Normalised steering from -1 to 1 with the sign flipped: a wheelAngle of 250 out of 500
		// gives -0.5.
		wheelAngleVal = wheelAngle / maximumAngle * -1f;
		label.text = wheelAngle.ToString() + ":::" + wheelAngleVal;
		direksyon.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, wheelAngle));
	}

	/// <summary>
	/// Rebuilds the widget's corners from its UIAnchor side and relativeOffset, measured from the
	/// panel centre. With a panel width of 1280, TopLeft and an offset x of 0.1, x = -640 + 128 =
	/// -512. Other sides stay at the centre.
	/// </summary>
	private VO_Pozisyon PosHesapla(Transform tt)
	{
		UIAnchor component = tt.GetComponent<UIAnchor>();
		float num = 0f;
		float num2 = 0f;
		switch (component.side)
		{
		case UIAnchor.Side.TopLeft:
			num = (0f - panel.width) / 2f + panel.width * component.relativeOffset.x;
			num2 = (0f - panel.height) / 2f - panel.height * component.relativeOffset.y;
			num2 *= -1f;
			break;
		case UIAnchor.Side.TopRight:
			num = (0f - panel.width) / 2f - panel.width * component.relativeOffset.x;
			num *= -1f;
			num2 = (0f - panel.height) / 2f - panel.height * component.relativeOffset.y;
			num2 *= -1f;
			break;
		case UIAnchor.Side.BottomRight:
			num = (0f - panel.width) / 2f - panel.width * component.relativeOffset.x;
			num *= -1f;
			num2 = (0f - panel.height) / 2f + panel.height * component.relativeOffset.y;
			break;
		case UIAnchor.Side.BottomLeft:
			num = (0f - panel.width) / 2f + panel.width * component.relativeOffset.x;
			num2 = (0f - panel.height) / 2f + panel.height * component.relativeOffset.y;
			break;
		}
		float width = tt.GetComponent<UIWidget>().width;
		float height = tt.GetComponent<UIWidget>().height;
		VO_Pozisyon vO_Pozisyon = new VO_Pozisyon();
		vO_Pozisyon.pos_sagUst = convert(new Vector3(width / 2f + num, height / 2f + num2, 0f));
		vO_Pozisyon.pos_sagAlt = convert(new Vector3(width / 2f + num, (0f - height) / 2f + num2, 0f));
		vO_Pozisyon.pos_solAlt = convert(new Vector3((0f - width) / 2f + num, (0f - height) / 2f + num2, 0f));
		vO_Pozisyon.pos_solUst = convert(new Vector3((0f - width) / 2f + num, height / 2f + num2, 0f));
		Vector3 vector = cam.GetComponent<Camera>().WorldToScreenPoint(vO_Pozisyon.pos_solAlt);
		Vector3 vector2 = cam.GetComponent<Camera>().WorldToScreenPoint(vO_Pozisyon.pos_sagUst);
		vO_Pozisyon.area = new Rect(vector.x, vector.y, Mathf.Abs(vector.x - vector2.x), Mathf.Abs(vector.y - vector2.y));
		return vO_Pozisyon;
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
