/*
 * Stops this object's hoMove once, the first time its local x passes greater_this_this. When
 * in_negative_values is set, that means rising above it; otherwise it means falling below it.
 * After that, update_needed stays false.
 */
using UnityEngine;

public class set_bike_to_start_move : MonoBehaviour {

	public float greater_this_this;

	bool update_needed;

	public bool in_negative_values;

	// Use this for initialization
	void Start () {
		update_needed = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(update_needed)
		{
			if(in_negative_values)
			{
				if(transform.localPosition.x > greater_this_this)
				{
					update_needed = false;
					GetComponent<hoMove>().ChangeSpeed(0.0f);
				}
			}
			else{
				if(transform.localPosition.x < greater_this_this)
				{
					update_needed = false;
					GetComponent<hoMove>().ChangeSpeed(0.0f);
				}
			}
		}
	}
}
