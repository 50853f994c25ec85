/*
 * MonoBehaviour with no fields and no behaviour beyond an empty constructor.
 */
using UnityEngine;

namespace lanrivio
{
    public class MoveCould : MonoBehaviour
    {
        public MoveCould()
        { }
    }
}
