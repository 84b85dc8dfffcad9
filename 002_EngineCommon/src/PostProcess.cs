/*
 * Declares two empty MonoBehaviour component types with no fields or behaviour.
 */
using UnityEngine;
public class T4MPartSC : MonoBehaviour
{
}
public class T4MPlantObjSC : MonoBehaviour
{
}
