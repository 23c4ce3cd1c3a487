/*
 * Draws numeric strings as half-size digit images, right-aligned on screen points that Start
 * shifts once by each string's length, then adds a dot and a percent sign for entries 12 to 17.
 */
using UnityEngine;
using System;

public class ImageFont : MonoBehaviour {
	
	public Texture2D[] numTextures;
	public Texture2D dot;
	public Texture2D percentage;
	private float sizeScale = 0.5f;
	public string[] detail = new string[16];
	public Vector2[] position = new Vector2[16];
	
	// Use this for initialization
	void Start () {
		
		// Fewer characters move the anchor left by 20.5 per character below four, so a two-digit
		// entry at x 300 ends at 259.
		for(int i = 0; i < 19; i ++){
			if(detail[i].Length == 1){
				position[i].x -= 61.5f;	
			}else if(detail[i].Length == 2){
				position[i].x -= 41f;	
			}else if(detail[i].Length == 3){
				position[i].x -= 20.5f;	
			}else if(detail[i].Length == 4){
			    position[i].x -= 0;	
			}else if(detail[i].Length == 5){
				position[i].x += 20.5f;	
			}			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI () {
		for (int i = 0; i < 19; i ++){
			
			char[] detailChar = detail[i].ToCharArray();
			Vector2 curPos = position[i];
			
			// Digits are drawn right to left with each one's bottom-right corner on curPos,
			// stepping 0.8 of its scaled width; int.Parse throws on a non-digit.
			for (int j = detailChar.Length - 1; j >= 0; j--){			
				int ind = int.Parse(String.Empty + detailChar[j]);
				
				float posX = curPos.x - numTextures[ind].width * sizeScale;
				float posY = curPos.y - numTextures[ind].height * sizeScale;
				Rect drawBox = new Rect(posX, posY, numTextures[ind].width * sizeScale, numTextures[ind].height * sizeScale);
				
				GUI.DrawTexture(drawBox, numTextures[ind]);
								
				curPos.x -= numTextures[ind].width * sizeScale * 0.8f;
			}			
		}
		
		// i takes 12, 14 and 16; when entry i+1 is set, the dot goes after entry i and the percent
		// sign after entry i+1.
		for(int i = 12; i + 1 < 19; i += 2){
			Vector2 curPercentagePos = position[i];
			Vector2 nextPos = position[i + 1];
			
			if(detail[i + 1] != String.Empty){
				GUI.DrawTexture(new Rect(curPercentagePos.x - 15, curPercentagePos.y - 20, 30, 30), dot);
				GUI.DrawTexture(new Rect(nextPos.x - 2, nextPos.y - 33, 30, 30), percentage);
			}
			
			else
				GUI.DrawTexture(new Rect(curPercentagePos.x - 2, curPercentagePos.y - 33, 30, 30), percentage);
		}
	}
}
