/*
 * An empty script that adds no behaviour to its object.
 */
using UnityEngine;

public class Cut_Scene_Handler : MonoBehaviour {

}
