/*
 * The title's rabbit button, which stops taking clicks while the rabbit's action plays. ActionOver,
 * forwarded by RabbitAnim at the end of that animation, makes it clickable again.
 */
using UnityEngine;
using UnityEngine.UI;
public class RabbitManager : MonoBehaviour {
	public Button Rabbit_Btn;

	public void ActionOver(){
		Rabbit_Btn.interactable = true;
	}
}
