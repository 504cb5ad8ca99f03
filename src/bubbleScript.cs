using UnityEngine;

public class bubbleScript : MonoBehaviour {

	//vars
	float bubbleInt; 
	Vector3 bubbleSpeed;
	Vector3 bubbleScale; 
	
	void Start () 
	{
		//never delete bubbles
		DontDestroyOnLoad(this);	
		
		//bubble size, speed and scale all follow from one random value
		bubbleInt = Random.Range(2,5);
		bubbleSpeed = new Vector2(0,bubbleInt); 
		bubbleScale = new Vector3((1/bubbleInt),(1/bubbleInt),(2/bubbleInt));
		this.transform.localScale = bubbleScale;	
	}
	
	void Update () 
	{
		//destroy bubbles when they get high up
		if(this.transform.position.y >= 7)
		{
			Destroy(gameObject);
		}
	}

	//update bubble speed
	void FixedUpdate()
	{
		this.gameObject.GetComponent<Rigidbody>().velocity = bubbleSpeed;
	}
}
