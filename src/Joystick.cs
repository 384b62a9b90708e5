using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// The on-screen joystick; FishAttackBehaviour hands it the shark's rigidbody.
    /// </summary>
    public class Joystick : MonoBehaviour
    {
        public static Rigidbody rigBody;
    }
}
