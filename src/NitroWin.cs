/*
 * A window that shows the selected player's nitro tank fraction on a slider and forwards
 * activation; the Nitro lookup runs before the base window update.
 */
using UnityEngine;
using UnityEngine.UI;

public class NitroWin : UIBaseWindow {

	[SerializeField]
	private Slider slider;

	private Nitro playerNitro;

	/// <summary>
	/// This empty override replaces the base Awake, so it does nothing on wake.
	/// </summary>
	public override void Awake(){

	}

	public override void  Update(){
		initNitro ();

		base.Update ();

		showNitroLevel ();
	}

	private void showNitroLevel(){
		if(slider && playerNitro){
			slider.value = playerNitro.NitroLeft / playerNitro.NitroLevel;
		}
	}

	private void initNitro(){
		SelectedPlayerOrder selectedPlayer= Singleton<CurrentPlayerSelector>.Instance.Selected;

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
