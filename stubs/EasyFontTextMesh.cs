// Stand-in for the Easy Font text mesh renderer, which can't be had here: a component that holds its text.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
    public string text;
}
