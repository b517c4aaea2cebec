// Replacement for the SWS waypoint-movement package, written from the scripts' calls: a path of
// waypoints, and a mover that walks its transform along them at its speed.
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints = new Transform[0];
	}

	/// <summary>While enabled and not stopped, moves toward each waypoint of its path in turn at speed units a second.</summary>
	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public float speed = 5;
		int next;
		bool stopped;

		void Update()
		{
			if (stopped || pathContainer == null || next >= pathContainer.waypoints.Length) return;
			var target = pathContainer.waypoints[next].position;
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
			if (Vector3.Distance(transform.position, target) < 0.0001f) next++;
		}

		/// <summary>Follows the new path from its first waypoint.</summary>
		public void SetPath(PathManager path)
		{
			pathContainer = path;
			next = 0;
			stopped = false;
		}

		public void Stop() { stopped = true; }
		public void Resume() { stopped = false; }
	}
}
