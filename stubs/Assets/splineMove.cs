// Replaces the Simple Waypoint System's splineMove: moves along its waypoints at a speed, with pause and stop.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        int next;
        bool moving;
        float pausedUntil;

        public void StartMove()
        {
            next = 0;
            moving = true;
        }

        public void Pause(float seconds) => pausedUntil = Time.time + seconds;
        public void Stop() => moving = false;

        void Update()
        {
            if (!moving || Time.time < pausedUntil || waypoints == null || next >= waypoints.Length) return;
            transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, waypoints[next].position) < 0.01f) next++;
        }
    }
}
