// Stand-in for the iTween plug-in: only the editor path drawing the game calls, which draws nothing here.
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static void DrawPath(Vector3[] path)
    {
    }
}
