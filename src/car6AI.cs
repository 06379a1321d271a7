/*
 * Moves an opponent car backward along its own z axis and makes it dodge moving obstacles by
 * sliding between three lanes at x = -1.8, 0 and 1.8. Trigger contact sets flags; Update then
 * steers, plays the turn and idle clips, and switches positionStand once the car settles in the
 * new lane. A random side is picked only when leaving the middle, and from a side lane the only
 * target is the middle. All lane changes stop once yasam, which starts at rakipIQ and loses one
 * per second, runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class car6AI : MonoBehaviour 
{
    public enum Position
    {
        Middle, Left, Right
    }

    /// <summary>
    /// Holds the side chosen from the middle: 1 for x = -1.8 and 0 for x = 1.8. Without a new
    /// request it keeps its last value.
    /// </summary>
    public int rastgele;
    public float yasam;

    Position positionStand;

    bool yolDegistir,rastgelesec;

    /// <summary>
    /// Lets each Item contact start a turn clip just once. An Item that is not a moving obstacle
    /// still sets it, so the clip then plays at the start of the next lane change.
    /// </summary>
    bool oynat;

    public Sprite[] bayraklar;
    public Image bayrak;
    public Text isim;
    public float rakipIQ;
    /// <summary>
    /// If donusHizi is 0, the Lerp factor is 0 every frame, so the car never moves sideways and
    /// yolDegistir stays true. If donusHizi * Time.deltaTime is 1 or more, the car reaches the
    /// target lane in one frame.
    /// </summary>
    public int donusHizi;
    public float speed = 10.0f;
    void Start () 
	{
        rakipIQ = Random.Range(20, 60);
        yasam = rakipIQ;

        // A missing bayrak key yields index 0. Any stored value must be a valid index into
        // bayraklar, or Start throws here.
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
                        // Drawn only on the first frame after a middle-lane obstacle contact, so
                        // the side stays fixed for the rest of the change.
                        rastgele = Random.Range(0, 2);

                        rastgelesec = false;
                    }

                    if (rastgele == 1)
                    {
                        if (oynat)
                        {
                            this.animation.Play("car6sol");
                            oynat = false;
                        }

                        transform.position = Vector3.Lerp(transform.position, new Vector3(-1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                        if (transform.position.x >= -1.8f)
                            if (transform.position.x <= -1.7f && yolDegistir)
                            {
                                Debug.Log("sol");
                                positionStand = Position.Left;
                                yolDegistir = false;
                                this.animation.Play("car6idle");
                            }

                    }

                    else if (rastgele == 0)
                    {
                        if (oynat)
                        {
                            this.animation.Play("car6sag");
                            oynat = false;
                        }

                        transform.position = Vector3.Lerp(transform.position, new Vector3(1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                        // Mirror of the left case: x approaches 1.8 from below and counts as
                        // arrived between 1.7 and 1.8.
                        if (transform.position.x <= 1.8f)
                            if (transform.position.x >= 1.7f && yolDegistir)
                            {
                                Debug.Log("sag");
                                positionStand = Position.Right;
                                yolDegistir = false;
                                this.animation.Play("car6idle");
                            }

                    }
                }

                else if (positionStand == Position.Right)
                {
                    if (oynat)
                    {
                        this.animation.Play("car6sol");
                        oynat = false;
                    }

                    // From the right lane the target is always the middle, whose window is
                    // -0.1..0.1, so two moving obstacles in a row take the car out and back.
                    transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                    if (transform.position.x <= 0.1f)
                        if (transform.position.x >= -0.1f && yolDegistir)
                        {
                            positionStand = Position.Middle;
                            yolDegistir = false;
                            Debug.Log("orta");
                            this.animation.Play("car6idle");
                        }
                }

                else if (positionStand == Position.Left)
                {
                    if (oynat)
                    {
                        this.animation.Play("car6sag");
                        oynat = false;
                    }

                    transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

                    if (transform.position.x <= 0.1f)
                        if (transform.position.x >= -0.1f && yolDegistir)
                        {
                            positionStand = Position.Middle;
                            yolDegistir = false;
                            Debug.Log("orta");
                            this.animation.Play("car6idle");
                        }
                }

            }
        }

        else
        {
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
        }
    }

    void YolKontrol()
    {
        if (positionStand == Position.Middle)
        {
           if(rastgelesec)
            {
                rastgele = Random.Range(0, 2);

                rastgelesec = false;

            }

            if (rastgele==1)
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
        // Only colliders tagged Item are handled, and among them only a Moving_Obstacle starts a
        // lane change.
        if(col.tag=="Item")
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
