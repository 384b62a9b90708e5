// Stand-in for SWS, the outside path walker of prey, people and boats: walks its object at a
// steady velocity until Stop().
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3 velocity;
        bool stopped;

        void Update()
        {
            if (!stopped)
                transform.position = transform.position + velocity * Time.deltaTime;
        }

        public void Stop()
        {
            stopped = true;
        }
    }
}
