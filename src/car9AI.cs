/*
 * Moves a rival car forward each frame and sidesteps moving obstacles by sliding it between lanes
 * at x = -1.8, 0 and 1.8. A Moving_Obstacle trigger sets yolDegistir. Update then eases the car
 * toward the target lane, and once x lands in a narrow band it stores the new lane, clears the
 * flag and returns to car9idle. The middle lane picks a side at random, while either side lane
 * heads back to the centre. When the yasam timer, started at 20 to 59 seconds, runs out, dodging
 * stops and the car is pulled to x = 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class car9AI : MonoBehaviour
{
private void Start()
{
this.rakipIQ = UnityEngine.Random.Range(20, 60);
this.yasam = this.rakipIQ;
// PlayerPrefs.GetInt returns 0 for an absent key, so the first flag is shown; an index past the
// array's end throws.
this.bayrak.sprite = this.bayraklar[UnityEngine.PlayerPrefs.GetInt("bayrak")];
this.isim.text = UnityEngine.PlayerPrefs.GetString("RakipIsim");
this.positionStand = car9AI.Position.Middle;
}

private void Update()
{
// speed is negative, so moving along Vector3.back carries the car toward local +z.
base.transform.Translate(Vector3.back * this.speed * Time.deltaTime);
this.yasam -= 1f * Time.deltaTime;
if (this.yasam <= 0f)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
return;
}
if (this.yolDegistir)
{
if (this.positionStand == car9AI.Position.Middle)
{
// Cleared right after the roll, so the chosen side stays fixed for this dodge unless another
// obstacle arrives while still in the middle.
if (this.rastgelesec)
{
this.rastgele = UnityEngine.Random.Range(0, 2);
this.rastgelesec = false;
}
if (this.rastgele == 1)
{
// Cleared after one play so the clip is not restarted every frame.
if (this.oynat)
{
base.animation.Play("car9sol");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(-1.8f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
if (base.transform.position.x >= -1.8f && base.transform.position.x <= -1.7f && this.yolDegistir)
{
UnityEngine.Debug.Log("sol");
this.positionStand = car9AI.Position.Left;
this.yolDegistir = false;
base.animation.Play("car9idle");
}
}
else if (this.rastgele == 0)
{
if (this.oynat)
{
base.animation.Play("car9sag");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(1.8f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
// Approaching 1.8 from below, the car enters the 1.7 to 1.8 band before it could reach the target
// exactly.
if (base.transform.position.x <= 1.8f && base.transform.position.x >= 1.7f && this.yolDegistir)
{
UnityEngine.Debug.Log("sag");
this.positionStand = car9AI.Position.Right;
this.yolDegistir = false;
base.animation.Play("car9idle");
}
}
}
else if (this.positionStand == car9AI.Position.Right)
{
if (this.oynat)
{
base.animation.Play("car9sol");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
// Arrival in the middle is accepted anywhere within 0.1 of the centre on either side.
if (base.transform.position.x <= 0.1f && base.transform.position.x >= -0.1f && this.yolDegistir)
{
this.positionStand = car9AI.Position.Middle;
this.yolDegistir = false;
UnityEngine.Debug.Log("orta");
base.animation.Play("car9idle");
}
}
else if (this.positionStand == car9AI.Position.Left)
{
if (this.oynat)
{
base.animation.Play("car9sag");
this.oynat = false;
}
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), this.donusHizi * Time.deltaTime);
if (base.transform.position.x <= 0.1f && base.transform.position.x >= -0.1f && this.yolDegistir)
{
this.positionStand = car9AI.Position.Middle;
this.yolDegistir = false;
UnityEngine.Debug.Log("orta");
base.animation.Play("car9idle");
}
}
}
}

private void YolKontrol()
{
if (this.positionStand == car9AI.Position.Middle)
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
if (this.positionStand == car9AI.Position.Right)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), 10f * Time.deltaTime);
}
if (this.positionStand == car9AI.Position.Left)
{
base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), 10f * Time.deltaTime);
}
}

private void OnTriggerEnter(Collider col)
{
// oynat is raised for every Item, including ones that do not start a lane change.
if (col.tag == "Item")
{
this.oynat = true;
if (col.GetComponent<Item>().typeItem == Item.TypeItem.Moving_Obstacle)
{
this.yolDegistir = true;
if (this.positionStand == car9AI.Position.Middle)
{
// Only a car in the middle re-rolls its side; from a side lane the target is the centre.
this.rastgelesec = true;
}
}
}
}

public int rastgele;

public float yasam;

public float speed = -10f;

private car9AI.Position positionStand;

private bool yolDegistir;

private bool rastgelesec;

private bool oynat;

public Sprite[] bayraklar;

public Image bayrak;

public Text isim;

public float rakipIQ;

/// <summary>
/// Fraction of the remaining gap closed per second; Vector3.Lerp clamps the step at 1.
/// </summary>
public int donusHizi;

public enum Position
{
Middle,
Left,
Right
}
}
