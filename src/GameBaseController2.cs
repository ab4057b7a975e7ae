/*
 * Slides UI panels on and off screen by tweening their local position with GoKit, then records a
 * state and optionally calls a method by name once the slide ends. The overloads taking
 * E_menuState write menuState. Of the int overloads, only the bottom ones write bottom_menu_state,
 * and the horizontal ones record nothing. Horizontal show methods activate the panel and snap it
 * to an offscreen x first. Vertical shows and all hides start from wherever the panel currently
 * sits.
 */
using UnityEngine;

public class GameBaseController2 : MonoBehaviour {

	/// <summary>
	/// Duration in seconds given to every GoTween in this class, so each slide lasts 0.05 s.
	/// </summary>
	private float aspeed = 0.05f;
	public GameObject lastTopObject;
	public GameObject lastBottomObject;

	/// <summary>
	/// Screens that the enum overloads can record in menuState when their tween completes.
	/// </summary>
	public enum E_menuState{
		main_screen,
		custom_ride,
		game_settings,
		level_select,
		exit_view,
		empty,
		alertView,
		rateusView
	};

	/// <summary>
	/// Written only by the int overloads of BottomSideHide and BottomSideShow. It stays -1 until
	/// one of their tweens finishes.
	/// </summary>
	public int bottom_menu_state = -1;

	/// <summary>
	/// Set inside the completion callbacks, not when a slide begins. During the 0.05 s animation it
	/// still holds the previous screen.
	/// </summary>
	public E_menuState menuState;

	/*
	 * Left side show
	 */ 
	public void LeftSideShow(GameObject g,string ff, E_menuState c){
		// Snap to x=1300 before activating, so the panel always enters from that side instead of
		// from where it was left. Y and z are kept.
		g.transform.localPosition = new Vector3(1300,g.transform.localPosition.y,g.transform.localPosition.z);
		g.SetActive(true);
		// The GoKit property is built with isRelative false and local position true, so x=0 is an
		// absolute target in the parent's space.
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(0,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		// On completion, store the state and then run ff. ff must not be null because its Length
		// is read; pass "" for no callback. Invoke with zero delay calls the method named ff on
		// this component, so the name must match a method on this object's class.
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/*
	 * Right side show
	 */ 
	public void RightSideShow(GameObject g,string ff, E_menuState c){
		// The panel starts at x=-1500 but comes to rest at x=400 rather than 0.
		g.transform.localPosition = new Vector3(-1500,g.transform.localPosition.y,g.transform.localPosition.z);
		g.SetActive(true);
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(400,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/// <summary>
	/// Moves from the current x to -1500, the same x RightSideShow starts from. The object is left
	/// active.
	/// </summary>
	public void RightSideHide(GameObject g,string ff, E_menuState c){
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(-1500,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/// <summary>
	/// Targets x=1300, the start point of LeftSideShow, so a hide followed by a show ends where it
	/// began. The object stays active.
	/// </summary>
	public void LeftSideHide(GameObject g,string ff , E_menuState c){
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(1300,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/// <summary>
	/// Vertical slide to y=1453 that keeps x and z. The object stays active.
	/// </summary>
	public void TopSideHide(GameObject g,string ff, E_menuState c){
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(g.transform.localPosition.x,1453f,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/// <summary>
	/// Moves to y=-200. This enum overload leaves the object active, unlike the int overload.
	/// </summary>
	public void BottomSideHide(GameObject g,string ff, E_menuState c){
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(g.transform.localPosition.x,-200,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/// <summary>
	/// There is no snap to a start position here: the panel slides from its current y to 0. The
	/// caller must already have placed it offscreen, for example at y=-200 after BottomSideHide.
	/// </summary>
	public void BottomSideShow(GameObject g,string ff, E_menuState c){
		lastBottomObject = g;
		g.transform.localPosition = new Vector3(g.transform.localPosition.x,g.transform.localPosition.y,g.transform.localPosition.z);
		g.SetActive(true);
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(g.transform.localPosition.x,0,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
		lastBottomObject = g;
	}

	/// <summary>
	/// Also slides from the current y to 0, for example from 1453 after TopSideHide.
	/// </summary>
	public void TopSideShow(GameObject g,string ff, E_menuState c){
		lastBottomObject = g;
		g.transform.localPosition = new Vector3(g.transform.localPosition.x,g.transform.localPosition.y,g.transform.localPosition.z);
		g.SetActive(true);
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(g.transform.localPosition.x,0,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				menuState = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
		lastTopObject = g;
	}

	/* int kullanimlari */


	public void BottomSideHide(GameObject g,string ff, int c){
		// On completion it stores c, then deactivates g before running ff, so the callback sees
		// the panel already inactive.
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(g.transform.localPosition.x,-200,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				bottom_menu_state = c;
				g.SetActive(false);
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	/// <summary>
	/// Same motion as the enum BottomSideShow, but it stores c in bottom_menu_state and leaves
	/// menuState untouched.
	/// </summary>
	public void BottomSideShow(GameObject g,string ff, int c){
		lastBottomObject = g;
		g.transform.localPosition = new Vector3(g.transform.localPosition.x,g.transform.localPosition.y,g.transform.localPosition.z);
		g.SetActive(true);
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(g.transform.localPosition.x,0,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				bottom_menu_state = c;
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
		lastBottomObject = g;
	}

	/// <summary>
	/// Moves the panel exactly like the enum version. On completion it only runs ff.
	/// </summary>
	public void RightSideHide(GameObject g,string ff, int c){
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(-1500,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	public void LeftSideHide(GameObject g,string ff, int c){
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(1300,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}

	public void LeftSideShow(GameObject g,string ff, int c){
		g.transform.localPosition = new Vector3(1300,g.transform.localPosition.y,g.transform.localPosition.z);
		g.SetActive(true);
		PositionTweenProperty tp = new PositionTweenProperty(new Vector3(0,g.transform.localPosition.y,g.transform.localPosition.z),false,true);
		GoTweenConfig goc = new GoTweenConfig();
		goc.addTweenProperty (tp);
		goc.onComplete((t) =>
			{
				if(ff.Length>0)
					Invoke(ff, 0f);
			}
		);
		Go.addTween(new GoTween(g.transform,aspeed,goc));
	}
}
