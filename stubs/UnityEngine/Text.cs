// Part of the stand-in for the Unity engine (see UnityEngine.cs): the UI text that the counter shows.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text = "";
}
