// Stand-in for the outside RptEngine library, which no registry serves: it does none of that
// library's work. Start records that it was started and Update counts the frames it is driven,
// so that the example can show both.
namespace RptEngine
{
    public static class Rpt1
    {
        public static bool started;
        public static int frames;

        public static void Start() { started = true; }
        public static void Update() { frames++; }
    }
}
