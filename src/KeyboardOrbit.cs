/*
 * Moves the object in its local space with WASD at 50 units per second: D and A move along x, W
 * and S along y.
 */
using UnityEngine;

public class KeyboardOrbit : MonoBehaviour {

private int speed = 50;


	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKey(KeyCode.D))
		{
			this.transform.Translate(new Vector3(speed*Time.deltaTime, 0,0));
		}
		
		if(Input.GetKey(KeyCode.A))
		{
			this.transform.Translate(new Vector3(-speed*Time.deltaTime, 0,0));
		}
		
		if(Input.GetKey(KeyCode.S))
		{
			this.transform.Translate(new Vector3(0, -speed*Time.deltaTime,0));
		}
		
		if(Input.GetKey(KeyCode.W))
		{
			this.transform.Translate(new Vector3(0,speed*Time.deltaTime,0));
		}
		
	}
}
