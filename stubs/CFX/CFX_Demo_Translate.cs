// Stand-in for Cartoon FX's CFX_Demo_Translate (a demo component that moves an effect); here it does nothing.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
}
