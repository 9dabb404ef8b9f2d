/*
 * On each enable, shows the current Score in this object's Text as top-bot, for example 3-1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScore : MonoBehaviour {
	public static int savedTop, savedBot;

	private void OnEnable() {
		GetComponent<Text>().text = Score.top.ToString() + "-" + Score.bot.ToString();
	}
}
