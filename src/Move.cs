using UnityEngine;

public class Move : MonoBehaviour 
{
	public float speed = 5.0f;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 pos = transform.position;

		pos.x += Time.deltaTime * speed;

		// Wraps x from past 10 back to -10; at speed 5 a lap takes 4 s.
		if(pos.x > 10.0f)
			pos.x = -10.0f;
		
		transform.position = pos;
	}
}
