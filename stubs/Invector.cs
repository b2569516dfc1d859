// Stand-in for Invector's third-person controller and AI (a paid Unity asset): the character's
// health and stamina, the HUD's damage flag and image, the AI's path, target and tags, the death
// event, and waypoint areas. No character moves or fights here: where Invector would invoke
// vOnDeadTrigger.OnDead on a death, the example and tests invoke it themselves.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour
    {
        public float maxHealth = 100f;
        public float currentHealth = 100f;
        public float healthRecovery;
        public float healthRecoveryDelay;
        public float maxStamina = 200f;
        public float currentStamina = 200f;
        public float staminaRecovery = 1.2f;
    }

    public class vHUDController : MonoBehaviour
    {
        public bool damaged;
        public Image damageImage;
    }
}

namespace Invector
{
    public class vWaypoint : MonoBehaviour
    {
        public bool isValid = true;
        public Vector3 position => transform.position;
    }

    public class vWaypointArea : MonoBehaviour
    {
        public List<vWaypoint> waypoints;
        public List<vWaypoint> GetValidPoints() => waypoints.FindAll(point => point.isValid);
    }

    public class v_AIController : MonoBehaviour
    {
        public vWaypointArea pathArea;
        public Transform target;
        public List<string> tagsToDetect = new List<string> { "Player" };
        /// <summary>Starts the AI on its path; the stand-in has no AI to run.</summary>
        public void StartAI() { }
    }

    public class vOnDeadTrigger : MonoBehaviour
    {
        public UnityEvent OnDead;
    }
}
