/*
 * A generic MonoBehaviour base that declares no members and no constraint on T.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour {
}
