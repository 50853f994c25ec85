/*
 * Empty MonoBehaviour that adds no behaviour to its object.
 */
using UnityEngine;

namespace lanrivio
{
	public class SpeedController : MonoBehaviour
	{
	}
}
