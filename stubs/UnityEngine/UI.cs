// Stand-in for the Unity engine's UI, TextMesh Pro, event system and scene manager: the members that
// the game's scripts call, and what a scene wires to them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Action onClick;
    }

    public class Toggle : MonoBehaviour
    {
        bool on;
        public bool interactable = true;
        public Action<bool> onValueChanged;

        /// <summary>
        /// A change runs what the scene wires to onValueChanged.
        /// </summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged?.Invoke(value);
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }

    public class TMP_InputField : MonoBehaviour
    {
        string content = "";

        /// <summary>
        /// Set to null, it reads back empty.
        /// </summary>
        public string text
        {
            get => content;
            set => content = value ?? "";
        }
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        int selected;
        public List<OptionData> options = new List<OptionData>();

        /// <summary>
        /// Kept within the options.
        /// </summary>
        public int value
        {
            get => selected;
            set => selected = Math.Max(0, Math.Min(value, options.Count - 1));
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
        }

        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// The button last pressed, set by the host.
        /// </summary>
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Whoever loads scenes: the host.
        /// </summary>
        public static Action<int> sceneLoader;

        public static void LoadScene(int sceneBuildIndex)
        {
            sceneLoader(sceneBuildIndex);
        }
    }
}
