/*
 * Coin shop panel: each time it is enabled, slides the board and the video button in from x = 1500
 * over one second and sets the six price labels to BUY; Back returns to the menu through
 * UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinPurchases : MonoBehaviour {

	public GameObject board;
	public GameObject vidbtn;
	/// <summary>
	/// Needs at least six entries, because OnEnable writes indexes 0 to 5.
	/// </summary>
	public Text[] allcosts;


	void OnEnable () {
		iTween.MoveFrom(board,iTween.Hash("x",1500,"time",1));
		iTween.MoveFrom(vidbtn,iTween.Hash("x",1500,"time",1));
		allcosts [0].text = "BUY";
		allcosts [1].text = "BUY";
		allcosts [2].text = "BUY";
		allcosts [3].text = "BUY";
		allcosts [4].text = "BUY";
		allcosts [5].text = "BUY";
	}
	public void OnBackClick(){
		UIManager.obj.ShowMenu ();
	}


	public void OnSmallPackClick(){
	}

	public void OnMediumPackClick(){
	}

	public void OnLargepackClick(){
	}
	public void OnBoosterPackClick(){
	}
	public void OnProPackClick(){
	}
	public void OnUltimatePackClick(){
	}





	public void OnFreeVideoClick(){
	}
	public void OnMoreClick(){
	}
}
