/*
 * Drives an opponent car that moves backward along its local z axis every frame and, after
 * touching a moving obstacle, slides sideways between lanes centred at x = -1.8, 0 and 1.8.
 * OnTriggerEnter only raises flags, and Update consumes them. Update draws a random side when
 * leaving the middle and always returns to the middle from a side lane. Lane changes happen only
 * while yasam, seeded from rakipIQ and drained by elapsed seconds, is above zero; after that the
 * car just eases toward x = 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class car5AI : MonoBehaviour {

    public enum Position
    {
        Middle,Left,Right
    }

    public int rastgele;
    public float yasam;

    Position positionStand;

    /// <summary>
    /// yolDegistir stays true for the whole lane change, until the car enters its target window.
    /// rastgelesec asks for exactly one fresh random side and is cleared right after the draw.
    /// </summary>
    bool yolDegistir, rastgelesec;

    /// <summary>
    /// Set by any Item trigger and cleared as soon as a turn clip starts, so the clip starts once
    /// per contact instead of every frame.
    /// </summary>
    bool oynat;
    
    public Sprite[] bayraklar;
    public Image bayrak;
    public Text isim;
    public float rakipIQ;
    /// <summary>
    /// Lerp rate per second for lane changes. With donusHizi 5 and 0.02 s frames, t = 0.1, so each
    /// frame covers a tenth of the remaining gap; from x = 0 the car enters the -1.8..-1.7 window
    /// after about 28 frames.
    /// </summary>
    public int donusHizi;
    public float speed = 10.0f;

    void Start () 
	{
        // Random.Range with int arguments excludes the upper bound, so rakipIQ is a whole number
        // from 20 to 59, and yasam allows that many seconds of lane changing.
        rakipIQ = Random.Range(20, 60);
        yasam = rakipIQ; 

        bayrak.sprite = bayraklar[PlayerPrefs.GetInt("bayrak")];
        isim.text = PlayerPrefs.GetString("RakipIsim");

        positionStand = Position.Middle;
	}

    void Update()
    {
        transform.Translate(Vector3.back * speed * Time.deltaTime);
        yasam -= (Time.deltaTime * 1.0f);

        if (yasam > 0)
        {
            if (yolDegistir)
            {
                if (positionStand == Position.Middle)
                {
                    if (rastgelesec)
                    {
                        rastgele = Random.Range(0, 2);

                        rastgelesec = false;
                    }

                    if (rastgele == 1)
                    {
                        if (oynat)
                        {
                            this.animation.Play("rakip5sol");
                            oynat = false;
                        }

                        transform.position = Vector3.Lerp(transform.position, new Vector3(-1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                        // Vector3.Lerp clamps t to 0..1, so x only approaches -1.8 from above and
                        // never passes it. Arrival counts once x is within 0.1 of the target, and
                        // only then do the lane state and the clip change.
                        if (transform.position.x >= -1.8f)
                            if (transform.position.x <= -1.7f && yolDegistir)
                            {
                                Debug.Log("sol");
                                positionStand = Position.Left;
                                yolDegistir = false;
                                this.animation.Play("rakip5idle");
                            }

                    }

                    else if (rastgele == 0)
                    {
                        if (oynat)
                        {
                            this.animation.Play("rakip5sag");
                            oynat = false;
                        }

                        transform.position = Vector3.Lerp(transform.position, new Vector3(1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                        if (transform.position.x <= 1.8f)
                            if (transform.position.x >= 1.7f && yolDegistir)
                            {
                                Debug.Log("sag");
                                positionStand = Position.Right;
                                yolDegistir = false;
                                this.animation.Play("rakip5idle");
                            }

                    }
                }

                else if (positionStand == Position.Right)
                {
                    if (oynat)
                    {
                        this.animation.Play("rakip5sol");
                        oynat = false;
                    }

                    transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                    if (transform.position.x <= 0.1f)
                        if (transform.position.x >= -0.1f && yolDegistir)
                        {
                            positionStand = Position.Middle;
                            yolDegistir = false;
                            Debug.Log("orta");
                            this.animation.Play("rakip5idle");
                        }
                }

                else if (positionStand == Position.Left)
                {
                    if (oynat)
                    {
                        this.animation.Play("rakip5sag");
                        oynat = false;
                    }

                    transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                    if (transform.position.x <= 0.1f)
                        if (transform.position.x >= -0.1f && yolDegistir)
                        {
                            positionStand = Position.Middle;
                            yolDegistir = false;
                            Debug.Log("orta");
                            this.animation.Play("rakip5idle");
                        }
                }

            }
        }

        else
        {
            // Once yasam is at or below zero the flags are ignored and the car eases toward x = 0
            // at the donusHizi rate, even if it was midway through a change.
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
        }
    }

    /// <summary>
    /// Uses the same lane targets as Update at a fixed rate of 10 per second. It has no arrival
    /// check, clip or state change, so positionStand and yolDegistir are left as they were.
    /// </summary>
    void YolKontrol()
    {
        if (positionStand == Position.Middle)
        {
            if (rastgelesec)
            {
                rastgele = Random.Range(0, 2);

                rastgelesec = false;

            }

            if (rastgele == 1)
            {
                 transform.position = Vector3.Lerp(transform.position, new Vector3(-1.8f, transform.position.y, transform.position.z), 10 * Time.deltaTime);
            }

            else
            {
                 transform.position = Vector3.Lerp(transform.position, new Vector3(1.8f, transform.position.y, transform.position.z), 10 * Time.deltaTime);
              
            }
        }

        if (positionStand == Position.Right)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), 10 * Time.deltaTime);
        }

        if (positionStand == Position.Left)
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), 10 * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Item")
        {
            oynat = true;

            if (col.GetComponent<Item>().typeItem == Item.TypeItem.Moving_Obstacle)
            {
                yolDegistir = true;
                if (positionStand == Position.Middle) rastgelesec = true;
            }
        }
    }
}
