using UnityEngine;
using RptEngine;

public class Rpt : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Unity calls this once, before the first Update.
        Rpt1.Start();
    }

    // Update is called once per frame
    void Update()
    {
        // Skipped on frames while this component is disabled.
        Rpt1.Update();
    }
}
