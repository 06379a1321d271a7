/*
 * Moves an opponent backward at a fixed speed and, while a life timer lasts, makes it change among
 * three lanes at x = -1.8, 0 and 1.8 after it touches a moving obstacle. Start sets the timer from
 * a random IQ value and loads the flag sprite and name from PlayerPrefs. OnTriggerEnter sets flags
 * that Update then uses up: one starts a lane change, one draws a side when leaving the middle,
 * and one plays the turn animation once. When the timer runs out, the opponent eases back to the
 * middle lane.
 */
using UnityEngine;
using UnityEngine.UI;

public class RakipAI : MonoBehaviour {
   [Range(0.1f, 30f)]
   public float speed = 10f;
   
   public enum Position{Middle,Left,Right};
   /// <summary>
   /// Side drawn when leaving the middle lane: 1 heads left to -1.8, 0 heads right to 1.8.
   /// </summary>
   public int rastgele;
   Position positionStand;

   /// <summary>
   /// Seconds of lane changing left; it starts equal to rakipIQ, so 20 to 59 seconds, because the
   /// integer Random.Range excludes its maximum.
   /// </summary>
   public float yasam;
   /// <summary>
   /// yolDegistir stays true while a lane change is under way; rastgelesec asks for a fresh side to
   /// be drawn.
   /// </summary>
   bool yolDegistir,rastgelesec;

   public Sprite[] bayraklar;
   public Image bayrak;
   public Text isim;
   public float rakipIQ;
   public int donusHizi;
   /// <summary>
   /// Lets each lane change start its turn animation only once.
   /// </summary>
   bool oynat;
   // Use this for initialization
   void Start () {
      rakipIQ=Random.Range (20, 60);
      yasam = rakipIQ;
      // The stored index must be a valid index into bayraklar.
      bayrak.sprite = bayraklar[PlayerPrefs.GetInt("bayrak")];
      isim.text = PlayerPrefs.GetString("RakipIsim");
      positionStand = Position.Middle;
   }
   
   // Update is called once per frame
   void Update () {   
      transform.Translate(Vector3.back*speed*Time.deltaTime);
      // For example, with rakipIQ 30, lane changes stop after about 30 seconds.
      yasam=yasam-Time.deltaTime*1f;
      

      if (yasam > 0) {
         if(yolDegistir){
         if(positionStand == Position.Middle){
            if(rastgelesec){
               rastgele = Random.Range(0, 2);
               rastgelesec=false;
            }
            if(rastgele==1){
            	if(oynat){
            		animation.Play("rakipSol");
            		oynat=false;
            	}
            	// Lerp covers a fraction of the remaining distance each frame, so x nears -1.8
            	// without passing it. With donusHizi 5 at 60 fps the fraction is about 0.083. The
            	// change ends once x is within 0.1 of the target.
            	transform.position = Vector3.Lerp(transform.position, new Vector3(-1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);

               if (transform.position.x >= -1.8f)
               {
                  if (transform.position.x <= -1.7f  && yolDegistir)
                  {
                     Debug.Log("sol");
                     positionStand = Position.Left;  
                     // Clearing this ends the change, and the lane stays fixed until the next
                     // obstacle trigger.
                     yolDegistir = false;
                     animation.Play("rakipIdle");
                  }

               }
            }
            else if(rastgele==0){
            	if(oynat){
            		animation.Play("rakipSag");
            		oynat=false;
            	}
            	transform.position = Vector3.Lerp(transform.position, new Vector3(1.8f, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
               if (transform.position.x <= 1.8f)
               {
                  if (transform.position.x >= 1.7f && yolDegistir)
                  {
                     Debug.Log("sag");
                     positionStand = Position.Right;
                     yolDegistir = false;
                     animation.Play("rakipIdle");
                  }
               }
            }            
         }
         
         else if (positionStand == Position.Right)
         {
         	if(oynat){
            		animation.Play("rakipSol");
            		oynat=false;
            	}
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
            // The middle lane counts as reached once x lies within plus or minus 0.1.
            if (transform.position.x <= 0.1f)
            {
               if (transform.position.x >= -0.1f && yolDegistir)
               {
                  positionStand = Position.Middle;
                  yolDegistir = false;
                  Debug.Log("orta");
                  animation.Play("rakipIdle");
               }
            }
         }
         
         else if (positionStand == Position.Left)
         {
         	if(oynat){
            		animation.Play("rakipSag");
            		oynat=false;
            	}
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
            if (transform.position.x <= 0.1f)
            {
               if (transform.position.x >= -0.1f && yolDegistir)
               {
                  positionStand = Position.Middle;
                  yolDegistir = false;
                  Debug.Log("orta");
                  animation.Play("rakipIdle");
               }
            }
         }
      }
      }else{
         // Once the timer runs out, lane changes stop and the opponent drifts back to center.
         transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), donusHizi * Time.deltaTime);
      }
   }

   /// <summary>
   /// Eases one frame toward the current lane's target at a fixed factor of 10 times deltaTime,
   /// without updating positionStand or yolDegistir.
   /// </summary>
   void YolKontrol () {    
      if (positionStand == Position.Middle)
      {
         if(rastgelesec){
               rastgele = Random.Range(0, 2);
               rastgelesec=false;
            }
         if (rastgele==1)
         {
            transform.position = Vector3.Lerp(transform.position, new Vector3(-1.8f, transform.position.y, transform.position.z), 10f * Time.deltaTime);
         }
         else
         {            
           transform.position = Vector3.Lerp(transform.position, new Vector3(1.8f, transform.position.y, transform.position.z), 10f * Time.deltaTime);
         }

      }        
      

      if (positionStand == Position.Right)
      {
          transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), 10f * Time.deltaTime);
      }
      
      if (positionStand == Position.Left)
      {
         transform.position = Vector3.Lerp(transform.position, new Vector3(0, transform.position.y, transform.position.z), 10f * Time.deltaTime);
      }
   }
   void OnTriggerEnter(Collider col)
   {
      
      // Any Item hit arms the animation flag, but only a moving obstacle starts a lane change.
      if (col.tag=="Item")               
      {
         oynat=true;
         if (col.GetComponent<Item>().typeItem == Item.TypeItem.Moving_Obstacle)
         {
            yolDegistir = true;

            if(positionStand == Position.Middle){
               // A side is drawn only when leaving the middle, because from either edge the target
               // is always the middle.
               rastgelesec=true;
            }
         }
      }
   }


}
