/*
 * Reveals a list of localized texts one character at a time on a tk2dTextMesh, driven by onUpdate
 * after show starts it. Each time delay runs out, a longer prefix is shown, and a finished text
 * stays on screen for 15 times the step before the next text begins. After the last text, a
 * coroutine either exits the game in boss rush or resumes play: it unpauses, restores the
 * background and resets enemy spawning.
 */
using UnityEngine;
using System.Collections;

public class TypeWriterText : AbstractView
{
	private string[] texts;
	public bool startShowing;
	private int delay;
	private int currentText;
	private int currentPos;
	/// <summary>
	/// Frames per character, shared by every instance because it is static; fast sets 1, and slow
	/// picks 10 for the fourth text and 6 otherwise.
	/// </summary>
	private static int TEXT_DELAY = 6;
	
	public override void onUpdate ()
	{
		base.onUpdate();
		
		if (startShowing)
		{
			if (--delay == 0)
			{
				// Starting the fourth text moves the label 1.1 to the right and slows it to 10
				// frames per character.
				if (currentText == 3 && currentPos == 0)
				{
					//shift myself
					Vector3 pos = transform.position;
					pos.x += 1.1f;
					transform.position = pos;
					TEXT_DELAY = 10;
				}
				//show a character
				showText(locale.textByKey(texts[currentText]).Substring(0, currentPos++));

				//set delay
				delay = TEXT_DELAY;
				
				//check if texts was shown completely
				if (currentPos == locale.textByKey(texts[currentText]).Length + 1)
				{
					// currentPos reaches Length + 1 after the full text was shown: a 5-character
					// text shows prefixes of 0 to 5 characters over 6 steps.
					currentPos = 0;
					currentText++;
					delay *= 15;	//linger a bit after showing full text
				
					//if finished reset show text to false
					if (currentText == texts.Length)
					{
						startShowing = false;
						if(Game.isBossRush){
							StartCoroutine(finish());
						}else{
							StartCoroutine(finishNormal());
						}
					}
				}
			}
		}
	}
	IEnumerator finish(){
		yield return new WaitForSeconds(1);
		FindObjectOfType<GuiView>().exitGame();
	}
	IEnumerator finishNormal(){
		yield return new WaitForSeconds(0.1f);
		Game.pause = false;
    	renderer.enabled = false;
    	EnemyManager.Instance.pauseSpawn = false;
		FindObjectOfType<BgView>().updateBG(8);//character pic
		SoundManager.GameAudio.playBG();
		EnemyManager.Instance.resetSpawn();
		Game.showFinalText = false;
        SpriteUtil.enableUI(true);
	}
	private void showText(string str)
	{
		tk2dTextMesh tk2d = GetComponent<tk2dTextMesh>();
		tk2d.text = str;
	}
	
	public void show(string[] text)
	{
		//clear up
		showText(string.Empty);
		
		// Restores the normal step after any earlier fast() call.
		slow();
		texts = text;
		currentText = 0;	//show based on text
		currentPos = 0;
		startShowing = true;
		
		delay = TEXT_DELAY;
		SoundManager.PlayLoopSound(SoundManager.GameAudio.finalBossDefeated);
	}
	
	public void fast()
	{
		TEXT_DELAY = 1;
	}
	
	public void slow()
	{
		TEXT_DELAY = currentText == 3 ? 10 : 6;
	}
}
