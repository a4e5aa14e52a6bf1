/*
 * Opens a Twitter intent or a LINE message page, with the escaped share link as the prefilled
 * text.
 */
using UnityEngine;

public class SnsController : MonoBehaviour {

	public void TweetBtn(){
		string tweet = "https://share.example/app";
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(tweet));
	}

	public void LineBtn(){
		string tweet = "https://share.example/app";
		Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(tweet, System.Text.Encoding.UTF8));
	}
}
