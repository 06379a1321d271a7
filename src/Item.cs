using UnityEngine;

public class Item : MonoBehaviour {
   // Only a Moving_Obstacle makes a rival change lane; any other Item only arms its turn clip.
   public enum TypeItem{Obstacle,Moving_Obstacle};
   public TypeItem typeItem;
}
