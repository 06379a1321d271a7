/*
 * Drives an opponent car forward every frame and dodges moving obstacles by sliding it between
 * lanes at x = -1.8, 0 and 1.8. OnTriggerEnter raises yolDegistir when a Moving_Obstacle item is
 * touched. Update then eases the car toward the target lane until x falls inside a narrow window,
 * where it records the new lane, clears the flag and plays the idle clip. From the middle lane the
 * side is chosen at random, and from either side lane the target is the centre. A countdown seeded
 * in Start stops all dodging when it runs out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class car8AI : MonoBehaviour
{
private void Start()
{
// Integer Random.Range excludes the upper bound, so rakipIQ is a whole number from 20 to 59 and
// seeds the yasam countdown in seconds.
this.rakipIQ = UnityEngine.Random.Range(20, 60);
this.yasam = this.rakipIQ;
this.bayrak.sprite = this.bayraklar[UnityEngine.PlayerPrefs.GetInt("bayrak")];
this.isim.text = UnityEngine.PlayerPrefs.GetString("RakipIsim");
this.positionStand = car8AI.Position.Middle;
}

private void Update()
{
// With speed at -10, Vector3.back * speed points along local +z, so the car advances 10 units per
// second.
base.transform.Translate(Vector3.back * this.speed * Time.deltaTime);
this.yasam -= 1f * Time.deltaTime;
// Once the countdown is spent the car is eased toward x = 0 every frame and the lane logic below
// is skipped, abandoning any pending lane change.
if (this.yasam <= 0f)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
return;
}
if (this.yolDegistir)
{
if (this.positionStand == car8AI.Position.Middle)
{
// A second obstacle that arrives during the same middle-lane dodge sets rastgelesec again, so the
// side is re-rolled and the car can reverse.
if (this.rastgelesec)
{
this.rastgele = UnityEngine.Random.Range(0, 2);
this.rastgelesec = false;
}
if (this.rastgele == 1)
{
if (this.oynat)
{
base.animation.Play("rakip8sol");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(-1.8f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
// Lerp approaches -1.8 from above, so a 0.1-wide band marks arrival; with donusHizi 5 and 0.02 s
// frames each step closes 10% of the gap, and the 1.8 gap drops under 0.1 after 28 frames.
if (base.transform.position.x >= -1.8f && base.transform.position.x <= -1.7f && this.yolDegistir)
{
UnityEngine.Debug.Log("sol");
this.positionStand = car8AI.Position.Left;
this.yolDegistir = false;
base.animation.Play("rakip8idle");
}
}
else if (this.rastgele == 0)
{
if (this.oynat)
{
base.animation.Play("rakip8sag");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(1.8f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
if (base.transform.position.x <= 1.8f && base.transform.position.x >= 1.7f && this.yolDegistir)
{
UnityEngine.Debug.Log("sag");
this.positionStand = car8AI.Position.Right;
this.yolDegistir = false;
base.animation.Play("rakip8idle");
}
}
}
// A car that arrives in a side lane is not moved again in that frame, and yolDegistir is already
// false then, so the return waits for the next moving obstacle.
else if (this.positionStand == car8AI.Position.Right)
{
if (this.oynat)
{
// Returning from the right lane is a leftward move, hence the left-turn clip.
base.animation.Play("rakip8sol");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
if (base.transform.position.x <= 0.1f && base.transform.position.x >= -0.1f && this.yolDegistir)
{
this.positionStand = car8AI.Position.Middle;
this.yolDegistir = false;
UnityEngine.Debug.Log("orta");
base.animation.Play("rakip8idle");
}
}
else if (this.positionStand == car8AI.Position.Left)
{
if (this.oynat)
{
base.animation.Play("rakip8sag");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
if (base.transform.position.x <= 0.1f && base.transform.position.x >= -0.1f && this.yolDegistir)
{
this.positionStand = car8AI.Position.Middle;
this.yolDegistir = false;
UnityEngine.Debug.Log("orta");
base.animation.Play("rakip8idle");
}
}
}
}

/// <summary>
/// Uses the same lane targets as Update at a fixed rate of 10 per second but has no arrival check,
/// so positionStand is never changed here.
/// </summary>
private void YolKontrol()
{
if (this.positionStand == car8AI.Position.Middle)
{
if (this.rastgelesec)
{
this.rastgele = UnityEngine.Random.Range(0, 2);
this.rastgelesec = false;
}
if (this.rastgele == 1)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(-1.8f, base.transform.position.y, base.transform.position.z), 10f * Time.deltaTime);
}
else
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(1.8f, base.transform.position.y, base.transform.position.z), 10f * Time.deltaTime);
}
}
if (this.positionStand == car8AI.Position.Right)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), 10f * Time.deltaTime);
}
if (this.positionStand == car8AI.Position.Left)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), 10f * Time.deltaTime);
}
}

/// <summary>
/// Any Item re-arms the turn clip, but only a Moving_Obstacle starts a lane change.
/// </summary>
private void OnTriggerEnter(Collider col)
{
if (col.tag == "Item")
{
this.oynat = true;
if (col.GetComponent<Item>().typeItem == Item.TypeItem.Moving_Obstacle)
{
this.yolDegistir = true;
if (this.positionStand == car8AI.Position.Middle)
{
this.rastgelesec = true;
}
}
}
}

/// <summary>
/// 1 selects the left lane, 0 the right.
/// </summary>
public int rastgele;

public float yasam;

public float speed = -10f;

private car8AI.Position positionStand;

private bool yolDegistir;

private bool rastgelesec;

private bool oynat;

public Sprite[] bayraklar;

public Image bayrak;

public Text isim;

public float rakipIQ;

/// <summary>
/// Lerp rate per second; once donusHizi * Time.deltaTime reaches 1 the car lands on the target in
/// one frame.
/// </summary>
public int donusHizi;

public enum Position
{
/// <summary>
/// Middle is the enum default, so a new car counts as centred even before Start runs.
/// </summary>
Middle,
Left,
Right
}
}
