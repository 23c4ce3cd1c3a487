/*
 * This variant gets its held card from a DrawThree component on the same object. Otherwise it
 * follows the same drag flow. Repeated DragCardDT calls move the card under the mouse on x and z,
 * while its height stays fixed at the starting y plus 0.5. The first call of a drag saves the
 * origin. For a FaceUp card, that first call also raycasts at CardGen's stored positions for that
 * card's column and makes each card it hits a child of the held card. This lets a run of cards be
 * dragged together.
 */
using UnityEngine;

public class MouseDragDT : MonoBehaviour {
 
/// <summary>
/// Cleared by the first DragCardD call that has a card, after the origin is captured. Only Start in
/// this class sets it to true.
/// </summary>
public bool drag;
/// <summary>
/// When true, the next call on a FaceUp card attaches the cards stacked above it. After that it is
/// false for the rest of this class's handling.
/// </summary>
public bool mulDrag;
private Vector3 curPos;
/// <summary>
/// The captured start position of the held card. Its y fixes the drag height.
/// </summary>
private Vector3 dPos;

 private DrawThree dt;

/// <summary>
/// Holds the CardGen used for the column tops and the stored slot positions.
/// </summary>
public GameObject obj1;

private CardGen cg;
private CardProperty cp;
private GameObject[] gos;

void Start () {

drag =true;
mulDrag =true;

dPos.x = 0f;
dPos.y = 0f;
dPos.z = 0f;

}

void Update () {

}

/// <summary>
/// DrawThree and CardGen are fetched again on each call. The world point under the mouse gives the
/// card its x and z.
/// </summary>
public void DragCardDT(){
 
dt = gameObject.GetComponent<DrawThree>();
cg = obj1.GetComponent<CardGen>();
curPos = Input.mousePosition;

Vector3 result = Camera.main.ScreenToWorldPoint(curPos);

if(dt.curCard != null){
if( drag){
	dPos = dt.curCard.transform.position;
	drag = false;
}

// Any tag not listed here makes the card follow the mouse. FaceUp is covered separately below, and
// the listed tags keep the card in place.
if(dt.curCard.tag != "FaceUp" && dt.curCard.tag != "Positioned" && dt.curCard.tag != "FaceDown" && dt.curCard.tag != "FaceDownDeck" && dt.curCard.tag != "Untagged") {

			dt.curCard.transform.position= new Vector3(result.x, dPos.y +0.5f, result.z);

}


  if( dt.curCard.tag == "FaceUp"){
	
	if(mulDrag){
		cp = dt.curCard.GetComponent<CardProperty>();
		if(cp.currentColumn == 1){
	
		 int multDragger = 1;
		 
		 // The pass count is i1Top minus currentRow. For example, i1Top 4 and row 1 give three
		 // passes, over i1Details[3], [2] and [1]. Each position is projected to screen space and
		 // a ray is cast back, and the nearest collider it meets is attached.
		 for (int i = cg.i1Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      // Turning off the collider stops it from catching the following rays. Since
		      // multDragger grows only on a hit, a miss makes the next pass check the same slot
		      // again.
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		// Columns 2 to 7 use the same steps with their own column counter and position array.
		if(cp.currentColumn == 2){
		 int multDragger = 1;
		 
		 for (int i = cg.i2Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		if(cp.currentColumn == 3){
		 int multDragger = 1;
		 
		 for (int i = cg.i3Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		if(cp.currentColumn == 4){
		 int multDragger = 1;
		 
		 for (int i = cg.i4Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		if(cp.currentColumn == 5){
		 int multDragger = 1;
		 
		 for (int i = cg.i5Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      // Column 5 is the only column here that logs each attached card's name.
		      print("Name : " + hit.collider.gameObject.name);
		      hit.transform.parent = dt.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		if(cp.currentColumn == 6){
		 int multDragger = 1;
		 
		 for (int i = cg.i6Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		if(cp.currentColumn == 7){
		 int multDragger = 1;
		 
		 for (int i = cg.i7Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		}  
		
		// This is set false even if no column branch ran, which ends gathering for this drag.
		mulDrag = false;
		
		}

			// The FaceUp card is repositioned on each call. Its attached children keep their
			// offsets relative to it.
			dt.curCard.transform.position = new Vector3(result.x, dPos.y+0.5f, result.z);
	
		}

}

}
}
