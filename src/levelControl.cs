/*
 * Declares a component that holds no state or behaviour.
 */
using UnityEngine;

public class levelControl : MonoBehaviour
{
}
