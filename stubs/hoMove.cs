// Stand-in for hoMove, the path mover of a waypoint-path add-on that no registry serves, written
// from what the game's scripts call. It moves its object along the children of `path`, in order
// and round again, at `speed` units a second. See README.md.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	/// <summary>The object whose children, in order, are the waypoints.</summary>
	public GameObject path;
	public float speed;
	public int currentPoint;

	public void ChangeSpeed(float value)
	{
		speed = value;
	}

	public GameObject get_current_way_point()
	{
		return path.transform.GetChild(currentPoint).gameObject;
	}

	void Update()
	{
		float step = speed * Time.deltaTime;
		while (step > 0f)
		{
			int next = (currentPoint + 1) % path.transform.childCount;
			Vector3 target = path.transform.GetChild(next).position;
			Vector3 toTarget = target - transform.position;
			float distance = toTarget.magnitude;
			if (distance > 0.001f)
				transform.eulerAngles = new Vector3(0f, (float)(System.Math.Atan2(toTarget.x, toTarget.z) * 180.0 / System.Math.PI), 0f);
			if (distance > step)
			{
				transform.position = transform.position + toTarget * (step / distance);
				break;
			}
			transform.position = target;
			currentPoint = next;
			step -= distance;
		}
	}
}
