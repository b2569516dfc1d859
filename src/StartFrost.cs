using UnityEngine;
using System.Collections;

public class StartFrost : MonoBehaviour {
	
	public float MaxFrostAllowed; // Set this to the maximum amount of frost your game will have
		
	public float CurrentFrostAmt; // Current Frost Amount
		
	public float FrostAdditive; // The rate at which the frost fades or appears
		
	
	public float DelayTime; // How much delay between adding frost
	
	/// <summary>
	/// Each direction has its own flag, so toggling during a wait lets the other direction start at
	/// once.
	/// </summary>
	bool OnFrost; // Check if the frost is already fading or appearing
	
	bool OnFrostOff; // Check if the frost is already fading or appearing
	
	
	public bool startfrosting; // Manually start frosting as test from the inspector view - set this to true or false
	// 	to show and hide the frost
	
	void      Start (){

  		// Frost always begins cleared, whatever value the effect held in the scene.
  		Camera.main.GetComponent<FrostEffect>().FrostAmount = 0;

    }
    
    
	
	 void Update () {
		
		
		// Read every frame, so changes made to FrostAmount elsewhere are followed.
		CurrentFrostAmt =  Camera.main.GetComponent<FrostEffect>().FrostAmount; // Get the current value that is set on the frost effect script
		
	if(startfrosting == true)
	{
		 if(CurrentFrostAmt < MaxFrostAllowed && OnFrost == false) // Check to see if frost is below maximum allowed and is another frosting process going on
		{	
			
			// Set before the coroutine starts so later frames skip starting another step while
			// this one waits.
			OnFrost = true; // If the frost is fading or coming in update the boolean to show such
			
			StartCoroutine(StartFrosty()); // enable the coroutine process to make frost come in at a slow rate adjustable in the inspector pannel
			
		}
	}
	
	
	if(startfrosting == false)
	{
		 if(CurrentFrostAmt > 0 && OnFrostOff == false) // Check to see if there is frost left and is another defrosting process going on
		{	
			
			OnFrostOff = true; // If the frost is fading or coming in update the boolean to show such
			
			StartCoroutine(EndFrosty()); // enable the coroutine process to make frost fade out at a slow rate adjustable in the inspector pannel
			
		}
	}
	
	
		
    }
    
    // 	coroutine process to fade in the frost at an adjustable amount usually slow in the time frame
	
	IEnumerator StartFrosty() {

			
			Camera.main.GetComponent<FrostEffect>().FrostAmount += FrostAdditive; // Add the frost process with the additive
			
			// The flag is only cleared after this wait, so one step runs per DelayTime; e.g.
			// FrostAdditive 0.1 with DelayTime 0.5 gives 0.2 frost per second.
			yield return new WaitForSeconds(DelayTime); // Set the delay for the frost process
			
			OnFrost = false; // Set the boolean to false to allow future frosting attempts
			
			
    }
    
    
    IEnumerator EndFrosty() {

			
			Camera.main.GetComponent<FrostEffect>().FrostAmount -= FrostAdditive; // Remove frost by the additive
			
			yield return new WaitForSeconds(DelayTime); // Set the delay for the frost process
			
			OnFrostOff = false; // Set the boolean to false to allow future defrosting attempts
			
			
    }
}
