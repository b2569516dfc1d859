/*
 * Applies trigger-zone and pickup effects to a collider tagged Player that has an InvectorAddOn on
 * itself or a parent. Entering sets climate and breath flags and may consume food or drink.
 * Staying near fire or on a bed keeps flags cleared or restores stats. Leaving undoes the entry
 * flags, or marks the player cold again for a fire zone. Consumed pickups are destroyed or hidden
 * until LateUpdate shows them again, and their sounds play from a separate object.
 */
using UnityEngine;
using Invector;

public class InvectorTriggerEffect : MonoBehaviour
{
	public bool IsPlaceCold;
	public bool IsPlaceHot;
	public bool IsPlaceNoBreath;
	public bool IsPlaceRest;
	public bool respawn;
	/// <summary>
	/// Time.time of the last pickup; LateUpdate measures respawnTime from here.
	/// </summary>
	private float respawnStartTime;
	private bool respawnStarted;
	public float respawnTime = 5;
	public bool IsThisFood;
	public AudioClip foodEatSound;
	public bool IsThisDrink;
	public AudioClip drinkSound;
	public int ItemBonusValue;
	public bool IsNearFire;
	public float HealthModifier;
	public int ClimateThreshold;
	public GameObject audioSource;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag != "Player")
			return;

		if (other.GetComponentInParent<InvectorAddOn>() != null)
		{
			// Health drops once on entry, not every frame, when body temperature is outside
			// NormalBodyTemp ± ClimateThreshold; e.g. normal 37 and threshold 3 trigger this at 34
			// or below and at 40 or above.
			if (other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentBodyTemp<=other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.NormalBodyTemp-ClimateThreshold)
			{
				other.GetComponentInParent<InvectorAddOn>().InvectorBridge.myController.currentHealth -= Time.deltaTime* HealthModifier;
			}
			if(other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentBodyTemp >= other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.NormalBodyTemp+ClimateThreshold)
			{
				other.GetComponentInParent<InvectorAddOn>().InvectorBridge.myController.currentHealth -= Time.deltaTime * HealthModifier;
			}
			//Cold Place
			if (IsPlaceCold)
			{
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingCold = true;
			}
			//Hot Place
			if (IsPlaceHot)
			{
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingHot = true;
			}
			//No Breath Place
			if (IsPlaceNoBreath)
			{
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isHoldingBreath = true;
			}

			//Food Item
			if (IsThisFood)
			{
				// When Eat() returns false the whole handler ends here, so no hunger change, no
				// sound and no drink branch runs.
				if(!Scripts.gameManager.Eat())
				{
					return;
				}
				else{



				// Subtracts the bonus: hunger 50 with bonus 20 becomes 30; the bed resets this
				// value to 0.
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentHunger = other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentHunger + -ItemBonusValue;
				PlaySound (foodEatSound);
				if (respawn) {
					respawnStartTime = Time.time;
					respawnStarted = true;
					// Hiding the mesh and disabling the collider keeps this component alive so
					// LateUpdate can bring the pickup back.
					gameObject.GetComponent<MeshRenderer> ().enabled = false;
					gameObject.GetComponent<Collider> ().enabled = false;
				} else {
					Destroy (gameObject);
				}
				}
			}

			//Drink Item
			if (IsThisDrink)
			{
				// Same early exit as food: a false result from Drink() leaves thirst and the
				// pickup untouched.
				if(!Scripts.gameManager.Drink())
				{
					return;
				}
				else
				{


					
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentThirst = other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentThirst + -ItemBonusValue;
				PlaySound (drinkSound);
				if (respawn) {
					respawnStartTime = Time.time;
					respawnStarted = true;
					gameObject.GetComponent<MeshRenderer> ().enabled = false;
					gameObject.GetComponent<Collider> ().enabled = false;
				} else {
					Destroy (gameObject);
				}
				}
			}

		
		}
	}

	void LateUpdate()
	{
		// Once respawnTime seconds have passed since the last pickup, the mesh and collider are
		// re-enabled on every frame; a new pickup resets the start time.
		if (respawn && respawnStarted && Time.time > respawnStartTime + respawnTime) {
			gameObject.GetComponent<MeshRenderer> ().enabled = true;
			gameObject.GetComponent<Collider> ().enabled = true;
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag != "Player")
			return;

		if (other.GetComponentInParent<InvectorAddOn>() != null)
		{
			//Fire Place
			if (IsNearFire)
			{
				// Runs every physics step inside the zone, overriding any isGettingCold set by an
				// overlapping cold zone.
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingCold = false;
			}

			//Resting Place (Bed)
			if (IsPlaceRest)
			{
				// The bed sets all needs to 0 and health and stamina to the maxima from
				// InvectorStats, and repeats this each step while the player stays.
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentRest = 0;
				//Fix Hunger and Thirst Levels
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentHunger = 0;
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentThirst = 0;

				//Fix Breath Level
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentBreath = 0;
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isHoldingBreath = false;

				//Fix Body Temprature Level
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingHot = false;
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingCold = false;

				//Fix Health and Stamina
				other.GetComponentInParent<InvectorAddOn>().InvectorBridge.myController.currentHealth = other.GetComponentInParent<InvectorAddOn>().InvectorStats.VMaxhealth;
				other.GetComponentInParent<InvectorAddOn>().InvectorBridge.myController.currentStamina = other.GetComponentInParent<InvectorAddOn>().InvectorStats.VMaxstamina;

				//Restore Body Temp
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.CurrentBodyTemp = other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.NormalBodyTemp;
			}
		
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag != "Player")
			return;

		if (other.GetComponentInParent<InvectorAddOn>() != null)
		{
			//Cold Place
			if (IsPlaceCold)
			{
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingCold = false;
			}
			//Hot Place
			if (IsPlaceHot)
			{
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingHot = false;
			}
			//No Breath Place
			if (IsPlaceNoBreath)
			{
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isHoldingBreath = false;
			}

			//Fire Place
			if (IsNearFire)
			{
				// Leaving a fire zone marks the player cold even if a cold zone still surrounds
				// them.
				other.GetComponentInParent<InvectorAddOn>().HungerThirstElements.isGettingCold = true;
			}
		}
	}

	/// <summary>
	/// The sound plays from a separate object, so it keeps playing after the pickup is destroyed.
	/// That object is destroyed once the clip ends.
	/// </summary>
	public void PlaySound(AudioClip playsound)
	{
		// This local variable hides the component's own gameObject, so the Destroy call below
		// targets only the sound object.
		GameObject gameObject = null;
		if (audioSource != null) {
			gameObject = Instantiate (audioSource, transform.position, Quaternion.identity) as GameObject;
		} else {
			gameObject = new GameObject ("audioObject");
			gameObject.transform.position = transform.position;
		}
		if (gameObject != null) {
			// A supplied audioSource prefab may already carry an AudioSource; otherwise one is
			// added.
			AudioSource audSrc = gameObject.gameObject.GetComponent<AudioSource> ();
			if (audSrc == null)
				audSrc = gameObject.AddComponent<AudioSource> ();
			AudioClip clSound = playsound;
			audSrc.volume = 2;
			audSrc.PlayOneShot (clSound);
			// The object lives for the clip's length, or is removed after the current frame when
			// the clip is null.
			Destroy (gameObject, clSound ? clSound.length : 0f);
		}
	}
}
