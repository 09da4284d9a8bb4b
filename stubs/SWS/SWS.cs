// Stand-in for the SWS (Simple Waypoint System) movers that CrocodileAI and Rehino_AI drive.
using UnityEngine;

namespace SWS
{
	// Moves its transform through the waypoints at speed units a second while resumed.
	public class splineMove : MonoBehaviour
	{
		public Vector3[] waypoints = new Vector3[0];
		public float speed = 5f;

		int next;
		bool moving;
		bool stopped;

		public void Pause()
		{
			moving = false;
		}

		public void Resume()
		{
			moving = !stopped;
		}

		public void Stop()
		{
			stopped = true;
			moving = false;
		}

		void Update()
		{
			if (!moving || next >= waypoints.Length) return;
			transform.position = Vector3.MoveTowards(transform.position, waypoints[next], speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, waypoints[next]) == 0f) next++;
		}
	}

	// speed: how fast the transform moved during the last frame.
	public class MoveAnimator : MonoBehaviour
	{
		public float speed;

		Vector3 last;

		void Start()
		{
			last = transform.position;
		}

		void Update()
		{
			speed = Time.deltaTime > 0f ? Vector3.Distance(last, transform.position) / Time.deltaTime : 0f;
			last = transform.position;
		}
	}
}
