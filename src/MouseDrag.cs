/*
 * Makes the card held by the GameHandler on this object follow the mouse across the x/z plane,
 * raised 0.5 above the height it had when the drag began. DragCard is called again and again
 * during a drag. The public drag and mulDrag flags let its setup steps run only on the first call.
 * When the held card is tagged FaceUp, that first call also finds the cards stacked above it in
 * its column. It does this by raycasting at positions stored in CardGen, then parents those cards
 * to the held card so they move with it.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour {
 
/// <summary>
/// While true, the next DragCard call records the held card's current position as the drag origin.
/// DragCard clears the flag, and nothing in this class sets it back to true.
/// </summary>
public bool drag;
/// <summary>
/// While true, the next DragCard call on a FaceUp card gathers the cards above it. It is cleared
/// after one gather, so those cards are parented only once.
/// </summary>
public bool mulDrag; 
private Vector3 curPos;
/// <summary>
/// The held card's position when the drag began. Only its y is read, as the base height for the 0.5
/// lift.
/// </summary>
private Vector3 dPos;

private GameHandler gh;

/// <summary>
/// The object whose CardGen supplies each column's top counter (i1Top to i7Top) and position array
/// (i1Details to i7Details).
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
/// The components are looked up on every call instead of being cached in Start. The mouse's screen
/// position is turned into a world point, and its x and z become the card's new x and z.
/// </summary>
public void DragCard(){

gh = gameObject.GetComponent<GameHandler>();
cg = obj1.GetComponent<CardGen>();
curPos = Input.mousePosition;

Vector3 result = Camera.main.ScreenToWorldPoint(curPos);

if(gh.curCard != null){
if( drag){
	dPos = gh.curCard.transform.position;
	drag = false;
}

	// A card with any tag outside this list follows the mouse. Positioned, FaceDown, FaceDownDeck
	// and Untagged cards are not moved, and FaceUp cards are handled below.
	if(gh.curCard.tag != "FaceUp" && gh.curCard.tag != "Positioned" && gh.curCard.tag != "FaceDown" && gh.curCard.tag != "FaceDownDeck" && gh.curCard.tag != "Untagged"){
			gh.curCard.transform.position= new Vector3(result.x, dPos.y +0.5f, result.z);
		}

	if(gh.curCard.tag == "FaceUp"){
	
	if(mulDrag){
			cp = gh.curCard.GetComponent<CardProperty>();
		if(cp.currentColumn == 1 ){
	
		 int multDragger = 1;
		 
		 // The loop runs top minus currentRow times. For example, top 5 and row 3 give two passes,
		 // which look at i1Details[4] and then i1Details[3]. Each stored world position is
		 // projected to the screen and a ray is cast back through it, so the collider nearest the
		 // camera at that spot is taken.
		 for (int i = cg.i1Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i1Details[cg.i1Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      // With its collider off, this card no longer blocks later rays, which can then reach
		      // the card beneath. multDragger advances only on a hit, so after a miss the next
		      // pass retries the same index.
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 

			// Columns 2 to 7 repeat the column 1 gather, each with its own top counter and
			// position array.
			if(cp.currentColumn == 2 ){
	
		 int multDragger = 1;
		 
		 for (int i = cg.i2Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i2Details[cg.i2Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 

			if(cp.currentColumn == 3 ){
	
		 int multDragger = 1;
		 
		 for (int i = cg.i3Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i3Details[cg.i3Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 

		if(cp.currentColumn == 4 ){
	
		 int multDragger = 1;
		 
		 for (int i = cg.i4Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i4Details[cg.i4Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
			if(cp.currentColumn == 5 ){
	
		 int multDragger = 1;
		 
		 for (int i = cg.i5Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i5Details[cg.i5Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 

			if(cp.currentColumn == 6 ){
	
		 int multDragger = 1;
		 
		 for (int i = cg.i6Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i6Details[cg.i6Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		} 
			if(cp.currentColumn == 7 ){
	
		 int multDragger = 1;
		 
		 for (int i = cg.i7Top ; i > (cp.currentRow); i--) {
		 	
		 Vector3 screenPos = Camera.main.WorldToScreenPoint(cg.i7Details[cg.i7Top-multDragger]);
			 Ray ray = Camera.main.ScreenPointToRay(screenPos);  
  			 RaycastHit hit;  
			  if (Physics.Raycast(ray, out hit)){  
		      
		      hit.transform.parent = gh.curCard.transform;
		      hit.collider.enabled=false;
		      multDragger++;
			  }else{  
			    print("No Ray");  
			   }  
		 	
		 }
		}
		
		// mulDrag is cleared even when currentColumn matched none of 1 to 7, so no later call in
		// this drag gathers.
		mulDrag = false;
	
		}

			// This runs for a FaceUp card on every call, not only on the gather call. The parented
			// cards keep their offsets and move along with it.
			gh.curCard.transform.position= new Vector3(result.x, dPos.y +0.5f, result.z);
		}

}

}
 
}
