/*
 * This is the same drag routine, but it takes the held card from a DrawTwo component on this
 * object instead of a GameHandler. DragCardD is meant to be called once per frame while dragging.
 * On its first call it records where the card started. If the card is FaceUp, that first call also
 * attaches every card above it in its column as a child, so the run moves as one. Cards tagged
 * FaceUp, or tagged anything outside the excluded list, are placed under the mouse at the starting
 * height plus 0.5.
 */
using UnityEngine;

public class MouseDragD : MonoBehaviour {
 
/// <summary>
/// Set true in Start. The first DragCardD call with a card held saves that card's position and then
/// sets this false, and it stays false within this class.
/// </summary>
public bool drag;
/// <summary>
/// Guards the one-time gather of the cards above a FaceUp card. It is turned off right after the
/// column checks run.
/// </summary>
public bool mulDrag; 
private Vector3 curPos;
/// <summary>
/// The drag origin. Only its y is used, to keep the card at a fixed height above where it started.
/// </summary>
private Vector3 dPos;

private DrawTwo dt;

/// <summary>
/// Source of the CardGen data: the per-column top indices and the saved world positions of column
/// slots.
/// </summary>
public GameObject obj1;

private CardGen cg;
private CardProperty cp;

private GameObject [] gos;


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
/// Each call reads DrawTwo and CardGen again. The mouse point is mapped to world space, and the
/// card takes that point's x and z.
/// </summary>
public void DragCardD(){

dt = gameObject.GetComponent<DrawTwo>();
cg = obj1.GetComponent<CardGen>();
curPos = Input.mousePosition;

Vector3 result = Camera.main.ScreenToWorldPoint(curPos);

if( dt.curCard != null){
if( drag) {
	dPos = dt.curCard.transform.position;
	drag = false;
	}
	// Only tags not named here are moved by this branch. FaceUp cards get their own branch below,
	// and the named tags leave the card where it is.
	if( dt.curCard.tag != "FaceUp" && dt.curCard.tag != "Positioned" && dt.curCard.tag != "FaceDown" && dt.curCard.tag != "FaceDownDeck" && dt.curCard.tag != "Untagged") {
			dt.curCard.transform.position= new Vector3(result.x, dPos.y +0.5f, result.z);
	}

	if( dt.curCard.tag == "FaceUp"){
	
	if(mulDrag){
			cp = dt.curCard.GetComponent<CardProperty>();
		if(cp.currentColumn == 1){
	
		 int multDragger = 1;
		 
		 // This makes (i1Top - currentRow) passes. With i1Top 6 and row 2 there are four passes,
		 // reading i1Details[5] down to i1Details[2]. The saved position is sent to screen space
		 // and a camera ray goes back through it, so the first collider it meets is taken.
		 for (int i = cg.i1Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = dt.curCard.transform;
		      // Switching the collider off lets the next ray pass this card to reach the one under
		      // it. A miss leaves multDragger unchanged, so the same slot is tried again.
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
		// Columns 2 to 7 each repeat this pattern with their own i{n}Top and i{n}Details.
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
		      // Only column 4 logs the name of each card it attaches.
		      print("Name : " + hit.collider.gameObject.name);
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
		
		// This is cleared whatever column matched, so later calls in this drag skip the gather.
		mulDrag = false;
		}

		// A FaceUp card is moved here on every call. The cards attached as children follow it
		// through the parenting.
		dt.curCard.transform.position = new Vector3(result.x, dPos.y+0.5f, result.z);
		}

}

}
 
}
