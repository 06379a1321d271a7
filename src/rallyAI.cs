/*
 * Runs a computer-controlled rally racer that keeps sliding along its local back axis and, while
 * yasam is above zero, switches among lanes at x = -1.8, 0 and 1.8. Start gives yasam a random
 * whole-second budget and sets the flag sprite and rival name from PlayerPrefs. OnTriggerEnter
 * raises flags and Update reads them: yolDegistir begins a move, rastgelesec asks for a single
 * random side when leaving the middle, and oynat plays the turn clip once. After the budget ends,
 * Update just eases the racer toward x = 0.
 */
#region Using Statements
using UnityEngine;
using UnityEngine.UI;
using System;
#endregion

public class rallyAI : MonoBehaviour
{
    /// <summary>
    /// Here 1 targets x = -1.8 and 0 targets x = 1.8; the value persists so the move continues
    /// toward one side.
    /// </summary>
    public int rastgele;
    public float yasam;
    public enum Position{
		Middle,
		Left,
		Right
	}
	
	/// <summary>
	/// Updated only when the racer reaches a lane, never at the start of a move.
	/// </summary>
	private Position positionStand;
	public float speed = 10f;
	private bool yolDegistir;
	private bool rastgelesec;
	private bool oynat;
	
	public Sprite[] bayraklar;
	public Image bayrak;
	public Text isim;
	public float mqtoIQ;

	public int donusHizi;
	
	
	void Start ()
	{
        // The int overload returns 20 to 59 inclusive; that becomes the number of seconds of lane
        // changing.
        mqtoIQ = UnityEngine.Random.Range(20, 60);

		yasam = mqtoIQ;
		
		// The saved index has to be a valid position in bayraklar; a missing key gives 0.
		bayrak.sprite = bayraklar [PlayerPrefs.GetInt ("bayrak")];
		isim.text = PlayerPrefs.GetString ("RakipIsim");
		
		positionStand = Position.Middle;
	}
	
	void Update ()
	{
		transform.Translate (Vector3.back * speed * Time.deltaTime);
		
		// Falls by deltaTime each frame, so a start of 50 ends lane changes after roughly 50
		// seconds.
		yasam = yasam - Time.deltaTime * 1f;
		
		if (yasam > 0) {
			
			if (yolDegistir) {
				if (positionStand == Position.Middle) {
					if (rastgelesec) {
                        // Gives 0 or 1, and clearing rastgelesec keeps that choice for the whole
                        // move.
                        rastgele = UnityEngine.Random.Range(0, 2);
						rastgelesec = false;
					}
					if (rastgele == 1) {
						if (oynat) {
							animation.Play ("rallysag");
							oynat = false;
						}
						// Each frame moves donusHizi * deltaTime of the remaining distance. For
						// example, donusHizi 10 at 60 fps moves about a sixth of the gap; a t at
						// or above 1 jumps straight there.
						transform.position = Vector3.Lerp (transform.position, new Vector3 (-1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
						if (transform.position.x >= -1.8f) {
							// The move ends inside a 0.1-wide band before the target, since easing
							// only approaches it, and then the lane is recorded and the idle clip
							// starts.
							if (transform.position.x <= -1.7f && yolDegistir) {
								Debug.Log ("sol");
								positionStand = Position.Left;
								yolDegistir = false;
								animation.Play ("rallyIdle");
							}
						}
					} else if (rastgele == 0) {
						if (oynat) {
							animation.Play ("rallysol");
							oynat = false;
						}
						transform.position = Vector3.Lerp (transform.position, new Vector3 (1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
						if (transform.position.x <= 1.8f) {
							if (transform.position.x >= 1.7f && yolDegistir) {
								Debug.Log ("sag");
								positionStand = Position.Right;
								yolDegistir = false;
								animation.Play ("rallyIdle");
							}
						}
					}
				}
			
			
				else if (positionStand == Position.Right) {
					if (oynat) {
						animation.Play ("rallysag");
						oynat = false;
					}
					// A side lane always returns to the centre and finishes once x is within ±0.1.
					transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
					if (transform.position.x <= 0.1f) {
						if (transform.position.x >= -0.1f && yolDegistir) {
							positionStand = Position.Middle;
							yolDegistir = false;
							Debug.Log ("orta");
							animation.Play ("rallyIdle");
						}
					}
				}
			
				else if (positionStand == Position.Left) {
					if (oynat) {
						animation.Play ("rallysol");
						oynat = false;
					}
					transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
					if (transform.position.x <= 0.1f) {
						if (transform.position.x >= -0.1f && yolDegistir) {
							positionStand = Position.Middle;
							yolDegistir = false;
							Debug.Log ("orta");
							animation.Play ("rallyIdle");
						}
					}
				}
			
			}
		} else {
			// When yasam is spent, lane state is frozen and only the pull back to x = 0 continues.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
		}
	}


	

	/// <summary>
	/// Moves toward the same targets at a fixed rate of 10 but never checks arrival or updates
	/// positionStand.
	/// </summary>
	void YolKontrol ()
	{
		if (positionStand == Position.Middle) {
			if (rastgelesec) {
                rastgele = UnityEngine.Random.Range(0, 2);
				rastgelesec = false;
			}
			if (rastgele == 1) {
        
				transform.position = Vector3.Lerp (transform.position, new Vector3 (-1.8f, transform.position.y, transform.position.z), 10f * Time.deltaTime);
			} else {
				
				transform.position = Vector3.Lerp (transform.position, new Vector3 (1.8f, transform.position.y, transform.position.z), 10f * Time.deltaTime);
			}
		}
		
		
		if (positionStand == Position.Right) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), 10f * Time.deltaTime);
		}
		
		if (positionStand == Position.Left) {
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), 10f * Time.deltaTime);
		}
	}
	
	
	void OnTriggerEnter (Collider col)
	{
		// Any Item enables the turn clip, but only a Moving_Obstacle triggers a move, and the
		// collider must have an Item component.
		if (col.tag == "Item") {
			oynat = true;
			if (col.GetComponent<Item> ().typeItem == Item.TypeItem.Moving_Obstacle) {
				yolDegistir = true;
				// A new side is rolled only from the middle lane.
				if (positionStand == Position.Middle) {
					rastgelesec = true;
				}
			}
		}
	}
}
