/*
 * Drives a car along x by physics force and keeps a desk object following it, in two legs. Awake
 * sets GameManager.speed to 60, places the desk at 1.5 times the car's x, saves both start
 * positions and stops the body. While speed is nonzero, Update copies the car's x to the desk, and
 * FixedUpdate pushes the car using that speed as the force. State 0 ends when the desk passes x 0
 * and state 1 when it passes 1400, after which both objects jump back to their saved starts.
 */
using UnityEngine;

public class CarControl : MonoBehaviour {
    public GameObject Desk;
	private Vector3 car_pos;
	private Vector3 desk_pos;
	private int state;
    static float saved_carX;
    static float saved_deskX;

    static float force;
    
    public AudioSource efxSource;
	
	void Awake () {
        GameManager.speed = 60;
        
        car_pos = gameObject.transform.localPosition;
		desk_pos = Desk.transform.localPosition;
        
        // For example, a car at x -400 puts the desk at -600. That value is saved as the desk's
        // reset point, while the first Update moves the desk to the car's own x because speed is
        // already 60.
        desk_pos.x = car_pos.x * 1.5f;
        saved_carX = car_pos.x;
        saved_deskX = desk_pos.x;
     
        Desk.transform.localPosition = desk_pos;
        
		gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		gameObject.GetComponent<Rigidbody2D> ().angularVelocity = 0;

		state = 0;
        
	}
	
	void Update () {
        if (GameManager.speed != 0)
        {
            car_pos = gameObject.transform.localPosition;
            desk_pos = Desk.transform.localPosition;
            desk_pos.x = car_pos.x;

            Desk.transform.localPosition = desk_pos;
            
            // force is refreshed only while speed is nonzero, so it keeps its last value after
            // speed is set to 0.
            force = GameManager.speed;

        }

	}
	
	void FixedUpdate()
	{
		switch (state)
		{
		case 0:
			if (GameManager.speed != 0)
			{
				// The car is pushed only while it is left of GameManager.StopXCoord, and past that
				// point it coasts until the desk crosses 0.
				if (gameObject.transform.localPosition.x < GameManager.StopXCoord)
					gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (force, 0));
			}

			if (Desk.transform.localPosition.x > 0)
			{
				GameManager.speed = 0;
				gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				gameObject.GetComponent<Rigidbody2D> ().angularVelocity = 0;
				state = 1;
			}
			break;
			
		case 1:
			if (GameManager.speed != 0)
			{
				if (gameObject.transform.localPosition.x < 1400)
					gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (force, 0));
			}
			
			if (Desk.transform.localPosition.x > 1400)
			{
				GameManager.speed = 0;
				gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				gameObject.GetComponent<Rigidbody2D> ().angularVelocity = 0;

                // Puts both objects back at the positions saved in Awake, so the next run starts
                // where the first one began.
                car_pos.x = saved_carX;
                desk_pos.x = saved_deskX;
                gameObject.transform.localPosition = car_pos;
                Desk.transform.localPosition = desk_pos;

                state = 0;
			}
			break;
		}

	}
    
	void setalpha(SpriteRenderer sprite, int a)
	{
		Color temp = sprite.color;
		temp.a = a;
		sprite.color = temp;
	}
    
	private void play(AudioClip clip)
	{
		efxSource.clip = clip;
		efxSource.Play();
	}
}
