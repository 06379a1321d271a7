/*
 * Drives a computer-controlled racer that moves steadily along its local back axis and dodges
 * between three lanes at x = -1.8, 0 and 1.8 while its countdown yasam stays positive. Start seeds
 * yasam with a random whole number of seconds and fills the flag and name labels from PlayerPrefs.
 * OnTriggerEnter arms a lane change by setting flags that Update then consumes. yolDegistir starts
 * a move, rastgelesec requests one random pick of side when leaving the middle, and oynat lets the
 * turn clip play once. Once yasam runs out, Update only eases the racer back to x = 0.
 */
#region Using Statements
using UnityEngine;
using UnityEngine.UI;
using System;
#endregion

public class mgtoAI : MonoBehaviour
{
    /// <summary>
    /// A value of 1 sends the racer to the left lane (-1.8) and 0 sends it to the right lane (1.8);
    /// it is kept between frames so a move keeps heading to the same side.
    /// </summary>
    public int rastgele;
    public float yasam;
    public enum Position{
		Middle,
		Left,
		Right
	}
	
	/// <summary>
	/// Lane state changes only when a move arrives, not when it starts.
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
        // These are integer arguments, so the result is a whole number from 20 to 59, which yasam
        // then counts down in seconds.
        mqtoIQ = UnityEngine.Random.Range(20, 60);

		yasam = mqtoIQ;
		
		// The stored index must lie inside bayraklar; with no saved key it reads 0.
		bayrak.sprite = bayraklar [PlayerPrefs.GetInt ("bayrak")];
		isim.text = PlayerPrefs.GetString ("RakipIsim");
		
		positionStand = Position.Middle;
	}
	
	void Update ()
	{
		transform.Translate (Vector3.back * speed * Time.deltaTime);
		
		// Drains one unit per second of game time, so a start of 35 gives about 35 seconds of
		// dodging.
		yasam = yasam - Time.deltaTime * 1f;
		
		if (yasam > 0) {
			
			if (yolDegistir) {
				if (positionStand == Position.Middle) {
					if (rastgelesec) {
                        // Yields only 0 or 1, and rastgelesec is cleared so the side is chosen
                        // once per trigger.
                        rastgele = UnityEngine.Random.Range(0, 2);
						rastgelesec = false;
					}
					if (rastgele == 1) {
						if (oynat) {
							animation.Play ("rakip3sol");
							oynat = false;
						}
						// Lerp with t = donusHizi * deltaTime closes that fraction of the
						// remaining gap each frame. With donusHizi 5 at 0.02 s it covers 10%; a t
						// of 1 or more snaps straight to the target, and 0 never moves.
						transform.position = Vector3.Lerp (transform.position, new Vector3 (-1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
						if (transform.position.x >= -1.8f) {
							// Arrival counts once x is within 0.1 of the lane centre, because the
							// easing approach never lands on it exactly; the yolDegistir check
							// makes the switch happen once.
							if (transform.position.x <= -1.7f && yolDegistir) {
								Debug.Log ("sol");
								positionStand = Position.Left;
								yolDegistir = false;
								animation.Play ("rakip3idle");
							}
						}
					} else if (rastgele == 0) {
						if (oynat) {
							animation.Play ("rakip3sag");
							oynat = false;
						}
						transform.position = Vector3.Lerp (transform.position, new Vector3 (1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
						if (transform.position.x <= 1.8f) {
							if (transform.position.x >= 1.7f && yolDegistir) {
								Debug.Log ("sag");
								positionStand = Position.Right;
								yolDegistir = false;
								animation.Play ("rakip3idle");
							}
						}
					}
				}
			
			
				else if (positionStand == Position.Right) {
					if (oynat) {
						animation.Play ("rakip3sol");
						oynat = false;
					}
					// From a side lane the only move is back to the middle; another obstacle is
					// needed to leave it again.
					transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
					if (transform.position.x <= 0.1f) {
						if (transform.position.x >= -0.1f && yolDegistir) {
							positionStand = Position.Middle;
							yolDegistir = false;
							Debug.Log ("orta");
							animation.Play ("rakip3idle");
						}
					}
				}
			
				else if (positionStand == Position.Left) {
					if (oynat) {
						animation.Play ("rakip3sag");
						oynat = false;
					}
					transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
					if (transform.position.x <= 0.1f) {
						if (transform.position.x >= -0.1f && yolDegistir) {
							positionStand = Position.Middle;
							yolDegistir = false;
							Debug.Log ("orta");
							animation.Play ("rakip3idle");
						}
					}
				}
			
			}
		} else {
			// With yasam spent, triggers no longer matter and the racer settles at x = 0.
			transform.position = Vector3.Lerp (transform.position, new Vector3 (0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
		}
	}


	

	/// <summary>
	/// Uses the same targets as Update but at a fixed rate of 10 and with no arrival check, so
	/// positionStand never changes here.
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
		// Any Item lets the turn clip play on the next move, but only a Moving_Obstacle starts
		// one; the collider must carry an Item component.
		if (col.tag == "Item") {
			oynat = true;
			if (col.GetComponent<Item> ().typeItem == Item.TypeItem.Moving_Obstacle) {
				yolDegistir = true;
				// The side is rerolled only from the middle; from a side lane the target is always
				// the centre.
				if (positionStand == Position.Middle) {
					rastgelesec = true;
				}
			}
		}
	}
}
