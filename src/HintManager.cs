/*
 * Holds one hint per puzzle step in Japanese and in English, and returns the hint for the current
 * step. setHintCt sets the step and also stores it in PlayerPrefs under "HintCt". getHintText
 * picks the language from the system setting. When the step equals the array length, a closing
 * message is returned instead of an array entry.
 */
using UnityEngine;

public class HintManager : MonoBehaviour
{
	/// <summary>
	/// Current step index, set only by setHintCt; getHintText uses it to index whichever array
	/// matches the language.
	/// </summary>
	private int hintCt;

	/// <summary>
	/// Japanese hints, one per step, aligned entry by entry with HintEnArray so that one step index
	/// serves both languages.
	/// </summary>
	private string[] HintArray = new string[23]
	{
		"何か使えるものはないか探してみよう。", "火かき棒で暖炉の中を探してみよう。", "箱とスキー板をよく見てみよう。", "コインをジュークボックスに使ったら、刺さっているダーツの矢の色と数字を見てみよう。", "バスルームの鍵を使ったら、何か使えるものはないか探してみよう。", "ドライバーで開くところを探してみよう。", "犬にみかんを渡してみよう。", "コインをジュークボックスに使ったら、絨毯の模様を見てみよう。", "リモコンに電池を入れたら、使うところを探してみよう。", "キッチンの鍵を使ったら、テーブルの上のスプーンを見てみよう。",
		"石鹸を水で溶かしてみよう。", "ツマミをオーブンに使ったら、クッキーのレシピを見てみよう。", "クッキーを皿に並べたら、鏡のタイルを見てみよう。", "犬にみかんを渡してみよう。", "ベッドルームの鍵を使ったら、絵のボタンを押してみよう。チーズを見てみよう。", "犬にみかんを渡してみよう。", "風車の羽を使ったら、ふいごで風を送ってみよう。", "あちこちにあるトランプを探してみよう。", "暖炉にマッチで火をつけたら、ふいごで風を送ってみよう。", "寸胴鍋におたまを使って、お皿にシチューを入れよう。",
		"シチューをテーブルに置いてみよう。", "ベッドルームの棚のアルファベットを、お風呂の矢印の順に読むと「SLEET」。\n雪だるまの上下が逆さまなので、上下逆さまにすると数字が見えてくる。", "鍵を使って脱出しよう。"
	};

	/// <summary>
	/// English hints shown on any other system language; entry N is the hint for step N, as in
	/// HintArray.
	/// </summary>
	private string[] HintEnArray = new string[23]
	{
		"Let's see if anything can be used.", "Let's look for a fire in the poker.", "Let's take a closer look at the box and ski.", "If you use coins for a jukebox, let's see the color and numbers of the dart's arrows that are stuck.", "If you use the keys of the bathroom, let's look for something that can be used.", "Let's look for a place to open with a driver.", "Let's give the oranges to the dog.", "If you use coins for a jukebox, let's see the pattern of the carpet.", "After inserting the batteries in the remote control, let's look for places to use.", "If you use the keys of the kitchen, let's see the spoon on the table.",
		"Let's dissolve soap in water.", "If you use the knob in the oven, let's see the cookie recipe.", "Lay out the cookies on the dish and see the mirror tiles.", "Let's give the oranges to the dog.", "If you use the keys of the bedroom, let's press the buttons of the painting. Let's look at the cheese.", "Let's give the oranges to the dog.", "If you use windmill feathers, let's send wind at bellows.", "Let's search for cards in and around.", "Let's put a fire at the match with the fireplace, let's send the wind at bellows.", "Let's put the stew in the dish with your bowl in the pot.", "Let's put the stew on the table.", "\"SLEET\" when you read the alphabet of the bedroom shelf in the order of the bath arrows. \nSince the top and bottom of the snowman are upside down, you can see numbers when turned upside down.",
		"Let's escape with keys."
	};

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Writes the step to PlayerPrefs so it persists, then keeps it in memory for getHintText.
	/// Nothing in this class reads "HintCt" back, so the in-memory value is 0 until this is called.
	/// </summary>
	public void setHintCt(int intCt)
	{
		PlayerPrefs.SetInt("HintCt", intCt);
		hintCt = intCt;
	}

	public string getHintText()
	{
		// Every system language other than Japanese gets the English text. Both arrays hold 23
		// entries, so steps 0 to 22 return an entry directly and step 23 returns the closing
		// message.
		if (Application.systemLanguage != SystemLanguage.Japanese)
		{
			if (hintCt == HintEnArray.Length)
			{
				return "It looks like nothing anymore. Let 's leave the room soon.";
			}
			return HintEnArray[hintCt];
		}
		if (hintCt == HintArray.Length)
		{
			return "もう何もないみたい。早く部屋を出よう。";
		}
		return HintArray[hintCt];
	}
}
