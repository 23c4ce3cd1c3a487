using UnityEngine;
using System.Collections.Generic;

public class MoveFinderDT : MonoBehaviour {
	public GameObject obj1;
	
	private DrawThree dt;
	private CardGen cg;

	private GameObject[] gos;


	// Use this for initialization
	void Start () {
	
		cg = obj1.GetComponent<CardGen> ();
		dt = this.gameObject.GetComponent<DrawThree> ();


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//To check is there any available move for foundation or not

	public bool MoveCheckerFoundation(){
		print ("Foundationnnnnnnnnnnnnnnnnnn");


		//IntTop is the tag while the interactable top most card where movement/interaction might occur
		gos = GameObject.FindGameObjectsWithTag ("IntTop");


		for (int i = 0; i < gos.Length; i++) {

			print ("Name ::::: " + gos [i].name);
			CardProperty cp = gos[i].GetComponent<CardProperty>();
			
			//For color of the card
			char col = gos[i].name[0];


			// A top card qualifies when it is one above an opposite-colour foundation count. Aces
			// give takenNum 0 and are skipped by the test further down.
			if (((col == 's' || col == 'c') && (cp.no == dt.heartCards +1 || cp.no == dt.diamondCards + 1))
			    || ((col == 'h' || col == 'd') && (cp.no == dt.spadeCards + 1 || cp.no == dt.clubCards + 1))){
				print ("Inside");


				//If red is available take it off the column
				char takenColor;
				int takenNum;
				// This repeats the outer test only to pick a branch. For a black 5 with hearts at
				// 4, takenColor is 'r' and takenNum is 4.
				if ((col == 's' || col == 'c') && (cp.no == dt.heartCards + 1 || cp.no == dt.diamondCards + 1)){
					takenColor = 'r';
					takenNum = cp.no -1;
					}
				else if((col == 'h' || col == 'd') && (cp.no == dt.spadeCards + 1 || cp.no == dt.clubCards + 1)){
					takenColor = 'b';
					takenNum = cp.no - 1;
				}
				else{
					takenColor = 'z';
					takenNum = -1;
				}
				// A takenNum of 0 (an ace) or the 'z' marker means no follow-up card is searched
				// for.
				if (takenNum > 0 && takenColor != 'z'){

				//FaceDown : Card deck which is face down
				GameObject[] gos1 = GameObject.FindGameObjectsWithTag ("FaceDown");
				//If there is any card move that might be from face up card deck
				//Move = Move might start from this type of card
			print ("Stock");


				for (int j = 0; j < gos1.Length; j++) {
					print ("Name ::: " + gos1 [j].name);
					CardProperty ccp = gos1[j].GetComponent<CardProperty>();
					char ccol = gos1[j].name[0];

					int accepted;

					// This maps the stock pointer to the row slot of the playable stock card. For
					// fddTop 7, 7 % 3 is 1, so accepted is 0. A negative fddTop gives a negative
					// remainder in C#, falls to 5, and the check below is skipped.
					if(cg.fddTop % 3 == 0){
						accepted = 2;
					}
					else if(cg.fddTop % 3  ==2){
						accepted = 1;
					}
					else if(cg.fddTop % 3 == 1){
						accepted = 0;
					}
					else{
						accepted = 5;
					}
					// A value of 5 is the "no slot" marker, so nothing in the stock is tested.
					if(accepted < 3){
						//Check for the availability of the card that might be move
						if(ccp.currentRow % 3 == accepted){

						//Check for the availablilty of its similar card which might be removed afterwards
							if((takenColor== 'b' && (ccol == 'h' || ccol == 'd'))||(takenColor =='r' && (ccol == 's' || ccol == 'c'))){

								// For the black 5 example this matches a stock card numbered 3
								// whose colour group is picked by takenColor. Finding one ends the
								// search with false.
								if(takenNum == ccp.no + 1){
									return false;
								}
							}
						}
					}
				}


				// This scans the same IntTop cards again, looking for one that takenNum points to.
				for (int j = 0; j < gos.Length; j++) {


				//Card might be removed afterwards
					print ("Name ::: " + gos [j].name);


					CardProperty ncp = gos[j].GetComponent<CardProperty>();
					char ncol = gos[j].name[0];

				//Check for the availablilty of its similar card which might be removed afterwards
					if((takenColor== 'b' && (ncol == 'h' || ncol == 'd'))||(takenColor =='r' && (ncol == 's' || ncol == 'c'))){

						if(takenNum == ncp.no + 1){
						//Temporarily disabling the collider
							CardProperty ncpCard = null;
							ncpCard = gos[j].GetComponent<CardProperty>();
							// The card's own collider is turned off so the ray cast from its
							// screen position reaches whatever lies under it.
							gos[j].collider.enabled = false;
							try{

							Vector3 ncpPos = Camera.main.WorldToScreenPoint(gos[j].transform.position);

							Ray ncpRay = Camera.main.ScreenPointToRay(ncpPos);

							RaycastHit ncpHit;
							// A hit tagged "Positioned" under the card ends the search with false.
							if (Physics.Raycast(ncpRay, out ncpHit)){
								//Check the tag of the card with tag
							if(ncpHit.collider.gameObject.tag == "Positioned"){
									return false;
								}
							}
						else{
								print ("No Ray");
							}
							print ("hiiiiii");
						//If the card exist (wether upper or lower part of the stock)
							if(ncpCard !=null){
								//If the first "Top most" card is king then no movement needed,
								//and return false means no move is available
								if(ncpCard.currentRow != 0 && ncpCard.no == 13){
									return false;
								}
						Vector3 a1= new Vector3(0,0,0);

							//Returning the card from the column
							//If the card is on column 1
								if(ncpCard.currentColumn == 1 && cg.i1Top > 1){
									a1 = cg.i1Details[ncpCard.currentRow - 1];
								}
								if(ncpCard.currentColumn == 2 && cg.i2Top > 1){
									a1 = cg.i2Details[ncpCard.currentRow - 1];
								}
								if(ncpCard.currentColumn == 3 && cg.i3Top > 1){
									a1 = cg.i3Details[ncpCard.currentRow - 1];
								}
								if(ncpCard.currentColumn == 4 && cg.i4Top > 1){
									a1 = cg.i4Details[ncpCard.currentRow - 1];
								}
								if(ncpCard.currentColumn == 5 && cg.i5Top > 1){
									a1 = cg.i5Details[ncpCard.currentRow - 1];
								}
								if(ncpCard.currentColumn == 6 && cg.i6Top > 1){
									a1 = cg.i6Details[ncpCard.currentRow - 1];
								}
								if(ncpCard.currentColumn == 7 && cg.i7Top > 1){
									a1 = cg.i7Details[ncpCard.currentRow - 1];
								}
					print ("Position : " + a1);
								Vector3 secondCardPos = Camera.main.WorldToScreenPoint(a1);

								Ray secondCardRay = Camera.main.ScreenPointToRay(secondCardPos);

								RaycastHit secondCardHit;
								// This ray finds the card occupying the slot below the candidate
								// card.
								if (Physics.Raycast(secondCardRay, out secondCardHit)){
									//Check the tag of the card with tag
								//If the card has the movement completed,
									//Then no move is available
									if(secondCardHit.collider.gameObject.tag == "Positioned"){

									return false;
									}
									print ("Name : " + secondCardHit.collider.gameObject.name);

									CardProperty secondTopNo = secondCardHit.collider.gameObject.GetComponent<CardProperty>();

									//If the moving card is king and the stock is empty moving card cannot be moved
									if(secondTopNo.no == 13 && secondTopNo.currentRow !=0){
										if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0
										   || cg.i5Top ==0 || cg.i6Top == 0 || cg.i7Top == 0){
											return false;
										}
									}
									char secondTopName = secondCardHit.collider.gameObject.name[0];
									// The card below can go to its own suit's foundation. The code
									// then searches for the next card of that suit.
									if((secondTopName == 's' && (secondTopNo.no == dt.spadeCards + 1))
									   || (secondTopName == 'h' && (secondTopNo.no == dt.heartCards + 1))
									   || (secondTopName == 'c' && (secondTopNo.no == dt.clubCards + 1))
									   || (secondTopName == 'd' && (secondTopNo.no == dt.diamondCards + 1))){

										GameObject[] gos2 = GameObject.FindGameObjectsWithTag ("FaceDown");

										// The playable stock slot is derived the same way as
										// above: fddTop 0, 2 and 1 give slots 2, 1 and 0.
										for (int k = 0; k < gos2.Length; k++) {
											CardProperty fdCard = gos2[k].GetComponent<CardProperty>();
											int fdAccepted;
											char fdColor = gos2[k].name[0];

											if(cg.fddTop % 3 == 0){
												fdAccepted = 2;
											}
											else if(cg.fddTop % 3 == 2){
												fdAccepted = 1;
											}
											else if(cg.fddTop % 3 == 1){
												fdAccepted = 0;
											}
											else{
												fdAccepted = 5;
											}
											// A stock card in the playable slot, of the same suit
											// and one higher, ends the search with false.
											if(fdAccepted < 3 && fdCard.currentRow % 3 == fdAccepted && fdCard.no == secondTopNo.no + 1 && fdColor == secondTopName){
												return false;
											}
										}

										gos2 = GameObject.FindGameObjectsWithTag ("IntTop");

										for (int k = 0; k < gos2.Length; k++) {
											CardProperty itCard = gos2[k].GetComponent<CardProperty>();
											char itColor = gos[k].name[0];

											// An IntTop card one higher whose name starts with the
											// same letter also ends the search with false.
											if(itCard.no == secondTopNo.no + 1 && itColor == secondTopName){
												return false;
											}
										}
									}
								}
								else{
									print ("No Ray");
								}
							}
							}
							finally{
								gos[j].collider.enabled = true;
							}
						}
					}
				}

				//Card which can be moved if the move is available is FaceUp card
				gos1 = GameObject.FindGameObjectsWithTag ("FaceUp");
				print ("FFFFFFFFFFFFFAAAAAAAAAAAACCCCCCCCCC");



				// FaceUp cards are checked for the same takenNum match as the IntTop cards.
				for (int j = 0; j < gos1.Length; j++) {

					CardProperty fuCard = gos1[j].GetComponent<CardProperty>();
					
					print ("Name :: " + gos1 [j].name);

					
					string fuCardName = gos1 [j].name;
					
					char fuColor = gos1[j].name[0];


					if((takenColor== 'b' && (fuColor== 'h' || fuColor == 'd'))||(takenColor =='r' && (fuColor == 's' || fuColor == 'c'))){
						if(takenNum == fuCard.no + 1){
							Vector3 fuCardNoPos;
							
							fuCardNoPos.x = 0;
							fuCardNoPos.y = 0;
							fuCardNoPos.z = 0;
							List<Collider> disabledColliders = new List<Collider>();

							// A row-0 match that is not a king ends the search with false before
							// any ray is cast.
							if(fuCard.currentRow == 0 && fuCard.no != 13){
								return false;
							}
							Debug.Log (fuCard.currentColumn);

							Debug.Log (fuCardName);
						//If the card is on column 1
							if(fuCard.currentColumn == 1 && fuCard.currentRow > 0){

								// This walks from the column's top slot down toward the card's
								// row. It turns off each collider it hits so later rays pass
								// through the cards stacked above, and it stops when the card
								// itself is hit. Those colliders are turned back on after the probe
								// below.
								for(int tempTop = cg.i1Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i1Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								// The slot one row below the matched card is the position probed
								// next. A row of 0 skips every column block, so the probe uses the
								// origin.
								fuCardNoPos = cg.i1Details[fuCard.currentRow - 1];
							}
							if(fuCard.currentColumn == 2 && fuCard.currentRow > 0){
								for(int tempTop = cg.i2Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i2Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								fuCardNoPos = cg.i2Details[fuCard.currentRow - 1];
							}
							if(fuCard.currentColumn == 3 && fuCard.currentRow > 0){
								for(int tempTop = cg.i3Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i3Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								fuCardNoPos = cg.i3Details[fuCard.currentRow - 1];

							}
							if(fuCard.currentColumn == 4 && fuCard.currentRow > 0){
								for(int tempTop = cg.i4Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i4Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								fuCardNoPos = cg.i4Details[fuCard.currentRow - 1];

							}
							if(fuCard.currentColumn == 5 && fuCard.currentRow > 0){
								for(int tempTop = cg.i5Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i5Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								fuCardNoPos = cg.i5Details[fuCard.currentRow - 1];
							}
							if(fuCard.currentColumn == 6 && fuCard.currentRow > 0){
								for(int tempTop = cg.i6Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i6Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								fuCardNoPos = cg.i6Details[fuCard.currentRow - 1];

							}
							if(fuCard.currentColumn == 7 && fuCard.currentRow > 0){
								for(int tempTop = cg.i7Top - 1; tempTop > fuCard.currentRow - 1 ;tempTop--){
									Vector3 tempNoPos = Camera.main.WorldToScreenPoint(cg.i7Details[tempTop]);
									Ray tempNoRay = Camera.main.ScreenPointToRay(tempNoPos);
									RaycastHit tempNoHit;
									if (Physics.Raycast(tempNoRay, out tempNoHit)){
										tempNoHit.collider.enabled = false;
										disabledColliders.Add(tempNoHit.collider);
										if(tempNoHit.collider.gameObject.name == fuCardName){
											break;
										}
									}
									else{
										print ("No Ray");
									}
								}
								fuCardNoPos = cg.i7Details[fuCard.currentRow - 1];
							}

							print ("World pos : " + fuCardNoPos);

							Vector3 fuNoPos = Camera.main.WorldToScreenPoint(fuCardNoPos);


							Ray fuNoRay = Camera.main.ScreenPointToRay(fuNoPos);
							
							RaycastHit fuNoHit;

							// The ray from the slot under the matched card finds the card lying
							// beneath it.
							bool fuNoHitFound = Physics.Raycast(fuNoRay, out fuNoHit);
							for(int d = 0; d < disabledColliders.Count; d++){
								disabledColliders[d].enabled = true;
							}
							if (fuNoHitFound){

								Debug.Log (fuNoHit.collider.gameObject.name);

								//Check the tag of the card with tag
								//If the card has the movement completed,
								//Then no move is available
								if(fuNoHit.collider.gameObject.tag == "Positioned"){

									return false;
								}

								CardProperty fuNoTopNo = fuNoHit.collider.gameObject.GetComponent<CardProperty>();
									
								print ("Name :: " + fuNoHit.collider.gameObject.name);


								//If the moving card is king and the stock is empty moving card cannot be moved
								if(fuNoTopNo.no == 13 && fuNoTopNo.currentRow !=0){
									if(cg.i1Top == 0 || cg.i2Top == 0 || cg.i3Top == 0 || cg.i4Top == 0
									   || cg.i5Top ==0 || cg.i6Top == 0 || cg.i7Top == 0){

											return false;


									}
									
								}
								char fuNoTopName = fuNoHit.collider.gameObject.name[0];
								// Each suit is compared with its own foundation count. A card that
								// can go up next ends the search with false.
								if(fuNoTopName == 's' && (fuNoTopNo.no == dt.spadeCards + 1)){

									return false;
								}
								if(fuNoTopName == 'h' && (fuNoTopNo.no == dt.heartCards + 1)){

									return false;
								}
								if(fuNoTopName == 'c' && (fuNoTopNo.no == dt.clubCards + 1)){

									return false;
								}
								if(fuNoTopName == 'd' && (fuNoTopNo.no == dt.diamondCards + 1)){

									return false;
								}
								
							}


						}
					}
				}


				}
			
				}
			
			}
		
			
			
		// True is reached only when every top card has passed all checks without any early return.
		return true;
	}
}
