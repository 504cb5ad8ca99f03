using UnityEngine;

public class fishScript : MonoBehaviour
{
	//vars
	float timer = 1;
	float moveDir = 0.5f;
	float moveUp = 5;
	
	bool moveOnce = true;
	
	Vector2 moveAngle;
	float moveSpeed;
	float moveDown;
	float timeToMove;

	SpriteRenderer thisSprite; 

	/// <summary>
	/// An alpha of 160 keeps every fish colour partly transparent.
	/// </summary>
	private Color32 red = new Color32(255,0,0,160); 
	private Color32 purple = new Color32(135,18,76,160); 
	private Color32 green = new Color32(64,223,111,160); 
	private Color32 orange = new Color32(255,121,0,160); 
	
	//initialize fish
	void Start ()
	{
		//fish always spawn somewhere in middle
		this.transform.position = new Vector3(Random.Range(-5.0f, 5.0f), Random.Range(-3.5f, 3.5f), 20);

		//get color
		thisSprite = GetComponent<SpriteRenderer>();

		//fish always colored randomly (4 colors)
		int randColor = Random.Range (0, 4);
		timeToMove = Random.Range (1.25f, 1.75f);

		 if(randColor == 0)
		{
			thisSprite.color = red;
		}
		else if(randColor == 1)
		{
			thisSprite.color = purple;
		}
		else if(randColor == 2)
		{
			thisSprite.color = green;
		}
		else if(randColor == 3)
		{
			thisSprite.color = orange;
		}
		
		
	}

	//make fish move around
	void Update ()
	{
		timer += Time.deltaTime; 
		
		if(timer >= timeToMove)
		{
			//near the bottom, move up
			if(this.transform.position.y < -2.5)
			{
				moveDown = 1;
			}
			//near the top, move down
			else if(this.transform.position.y > 2.5)
			{
				moveDown = -1; 
			}
			//move randomly
			else
			{
				// The int overload gives 1 or 2, so this is -1 or +1.
				moveDown = Random.Range(1, 3) * 2 - 3; 
			}
			//random speed
			moveSpeed = Random.Range(10, 25); 
			// Built from the moveDir and moveUp of the previous step; those are rerolled below for
			// the next push. For example, 0.5 × 20 × 10 gives an x force of 100.
			moveAngle = new Vector2(moveDir * moveSpeed * 10, moveDown * moveUp * 10); 
			
			
			//near the left, move right
			if(this.transform.position.x < -3.5)
			{
				moveDir = 1;
			}
			//near the right, move left
			else if(this.transform.position.x > 3.5)
			{
				moveDir = -1; 
			}
			//move randomly
			else
			{
				moveDir = Random.Range(1, 3) * 2 - 3; 
			}
			
			//random vertical speed
			moveUp = Random.Range(10, 25); 			
			this.GetComponent<Rigidbody2D>().AddForce(moveAngle);
			
			moveOnce = false;
			timer = 0; 
		}
		
		//only do once after movement has been made (since file is a loop)
		if(!moveOnce)
		{
			//tilt right way
			float angle = Mathf.Atan2(moveAngle.y, moveAngle.x) * Mathf.Rad2Deg;  
  			transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle)); 
			 			 
			moveOnce = true;
		}
	}
}
