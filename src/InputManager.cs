/*
 * Combines pairs of Input Manager axes for each direction and wraps button-down checks, so callers
 * query input in one place.
 */
using UnityEngine;

public static class InputManager {
	
	public static float VAxisRaw()
	{
		// Raw values are summed without clamping, so holding both axes the same way gives 2 or -2.
		float axis = 0;
		axis += Input.GetAxisRaw ("KV");
		axis += Input.GetAxisRaw ("XV");
		return axis;
	}
	public static float VAxis()
	{
		float axis = 0;
		axis += Input.GetAxis ("KV");
		axis += Input.GetAxis ("XV");
		// Clamped to the range -1 to 1, so both sources together never exceed a single full
		// deflection.
		axis = Mathf.Clamp (axis, -1, 1);
		return axis;
	}
	
	
	public static float HAxisRaw()
	{
		float axis = 0;
		axis += Input.GetAxisRaw ("KH");
		axis += Input.GetAxisRaw ("XH");
		return axis;
	}
	
	public static float HAxis()
	{
		float axis = 0;
		axis += Input.GetAxis ("KH");
		axis += Input.GetAxis ("XH");
		axis = Mathf.Clamp (axis, -1, 1);
		return axis;
	}
	
	public static bool Apress()
	{
		// True only on the frame the button goes down, not while it is held.
		if(Input.GetButtonDown("AButton"))
			return true;
		else
			return false;
	}
	
	public static bool Xpress()
	{
		if(Input.GetButtonDown("XButton"))
			return true;
		else
			return false;
	}
	
	public static bool Bpress()
	{
		if(Input.GetButtonDown("BButton"))
			return true;
		else
			return false;
	}
	
	public static bool Ypress()
	{
		if(Input.GetButtonDown("YButton"))
			return true;
		else
			return false;
	}
	
	public static bool NL()
	{
		if(Input.GetButtonDown("NavLeft"))
			return true;
		else
			return false;
	}
	
	public static bool NR()
	{
		if(Input.GetButtonDown("NavRight"))
			return true;
		else
			return false;
	}
}
