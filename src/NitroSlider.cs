/*
 * Binds a UI Slider to the selected player's Nitro. Each frame it looks up the Nitro until one is
 * found, shows the tank fraction and makes the slider interactable only above nitro's minimum
 * speed. activateNitro forwards the call to that Nitro.
 */
using UnityEngine;
using UnityEngine.UI;

public class NitroSlider : MonoBehaviour {

	private Nitro playerNitro;

	private Slider slider;

	public void Awake(){
		if(GetComponent<Slider>()){
			slider= GetComponent<Slider>();
		}
	}

	public void Update(){
		initNitro ();

		showNitroLevel ();

		if(slider && playerNitro){
			slider.interactable= playerNitro.getCanEnableSlider();
		}
	}

	private void showNitroLevel(){
		if(slider && playerNitro){
			// Shows the tank fraction: 2.25 left of 4.5 gives 0.5.
			slider.value = playerNitro.NitroLeft / playerNitro.NitroLevel;
		}
	}

	private void initNitro(){
		SelectedPlayerOrder selectedPlayer= Singleton<CurrentPlayerSelector>.Instance.Selected;

		// Once cached, the Nitro is never looked up again, even if the selection changes.
		if(playerNitro == null && selectedPlayer!= null){
			if(selectedPlayer.transform.GetComponent<Nitro>()){
				playerNitro= selectedPlayer.transform.GetComponent<Nitro>();
			}
		}

	}

	public void activateNitro(){
		if(playerNitro){
			playerNitro.activateNitro ();
		}
	}
}
