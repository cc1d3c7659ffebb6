// Stand-in for the screen and the touch input: prints the active views as text and clicks and types into them.
//
// UnityEngine.UI.ScreenText is what the interactive start's commands (screen, click PATH, type PATH TEXT) and
// the tests call:
//   string Dump()                  one line per visible (active in the hierarchy, enabled) Text, InputField,
//                                  Button and Toggle, and per other object that takes clicks, in hierarchy
//                                  order:  PATH  KIND [details]
//                                    Text "shown text"            (line breaks written as \n)
//                                    TextMesh "shown text"        (a 3-D text)
//                                    InputField "text" [read-only] [not interactable]
//                                    Button [not interactable]
//                                    Toggle on|off [not interactable]
//                                    Clickable                    (an IPointerClickHandler such as an EventTrigger, or
//                                                                  an IPointerDownHandler such as a button held for auto)
//                                    Video "path" playing|stopped (a video player, UMP's UniversalMediaPlayer)
//   void Click(string path)        a tap on that object: pointer down, up and click, each sent to the first object
//                                  from it up through its parents that handles the event (as Unity's input does).
//                                  A Button invokes onClick, a Toggle flips isOn, when active and interactable.
//   void Hold(string path, Action held)
//                                  the same tap with held run between pointer down and up (a finger kept on it).
//   void Type(string path, string text)
//                                  types text into the InputField at path (or its nearest parent InputField): the
//                                  field's text is replaced character by character through onValidateInput, each
//                                  change firing onValueChanged, then onEndEdit fires.
// PATH is the names from the root down, joined by '/'. Where several siblings share a name, each of them is
// written Name[i], i counting the siblings of that name from 0. Click and Type take a full path or a unique
// suffix of whole names (e.g. "LoginButton" or "LoginPage/LoginButton"), with or without the [i], and look only
// at objects active in the hierarchy; they throw InvalidOperationException when no object or more than one matches, when nothing there
// takes the input, or for a read-only or non-interactable InputField. The caller runs the player loop afterwards.
// An exception thrown by a handler of a click or of the typing is logged with Debug.LogError and the input
// goes on, as Unity's event system does.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public static class ScreenText
    {
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, GameObject> entry in ActiveObjects())
            {
                foreach (Component c in entry.Value.components.ToArray())
                {
                    string line = Describe(c);
                    if (line != null)
                    {
                        sb.Append(entry.Key).Append("  ").Append(line).Append('\n');
                    }
                }
            }
            return sb.ToString();
        }

        public static void Click(string path)
        {
            Hold(path, null);
        }

        public static void Hold(string path, Action held)
        {
            GameObject target = Resolve(path);
            PointerEventData data = new PointerEventData();
            Vector3 position = target.transform.position;
            data.position = new Vector2(position.x, position.y);
            data.pressPosition = data.position;
            data.pointerEnter = target;
            data.pointerCurrentRaycast = new RaycastResult { gameObject = target };

            GameObject press = Handler<IPointerDownHandler>(target);
            GameObject click = Handler<IPointerClickHandler>(target);
            if (press == null && click == null)
            {
                throw new InvalidOperationException("nothing at " + path + " takes a click");
            }
            data.pointerPress = press ?? click;
            if (press != null)
            {
                foreach (IPointerDownHandler h in Handlers<IPointerDownHandler>(press))
                {
                    Execute(() => h.OnPointerDown(data));
                }
            }
            held?.Invoke();
            if (press != null)
            {
                foreach (IPointerUpHandler h in Handlers<IPointerUpHandler>(press))
                {
                    Execute(() => h.OnPointerUp(data));
                }
            }
            if (click != null)
            {
                foreach (IPointerClickHandler h in Handlers<IPointerClickHandler>(click))
                {
                    Execute(() => h.OnPointerClick(data));
                }
            }
        }

        public static void Type(string path, string text)
        {
            GameObject target = Resolve(path);
            InputField field = target.GetComponentInParent<InputField>();
            if (field == null || !field.IsActive())
            {
                throw new InvalidOperationException("no InputField at " + path);
            }
            if (field.readOnly || !field.IsInteractable())
            {
                throw new InvalidOperationException("the InputField at " + path + " takes no typing");
            }
            Execute(() => field.TypeText(text ?? ""));
        }

        static void Execute(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }

        static string Describe(Component c)
        {
            if (c is TextMesh mesh)
            {
                return "TextMesh " + Quote(mesh.text ?? "");
            }
            Behaviour b = c as Behaviour;
            if (b == null || !b.enabled)
            {
                return null;
            }
            string off = c is Selectable s && !s.IsInteractable() ? " [not interactable]" : "";
            if (c is Text text)
            {
                return "Text " + Quote(text.text);
            }
            if (c is InputField field)
            {
                return "InputField " + Quote(field.text) + (field.readOnly ? " [read-only]" : "") + off;
            }
            if (c is Button)
            {
                return "Button" + off;
            }
            if (c is Toggle toggle)
            {
                return "Toggle " + (toggle.isOn ? "on" : "off") + off;
            }
            if ((c is IPointerClickHandler || c is IPointerDownHandler) && !(c is Selectable))
            {
                return "Clickable";
            }
            if (c is UMP.UniversalMediaPlayer player)
            {
                return "Video " + Quote(player.Path) + (player.IsPlaying ? " playing" : " stopped");
            }
            return null;
        }

        static string Quote(string s)
        {
            return "\"" + s.Replace("\r", "").Replace("\n", "\\n") + "\"";
        }

        /// <summary>The first object from go up through its parents with an enabled component handling T.</summary>
        static GameObject Handler<T>(GameObject go) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                if (Handlers<T>(t.gameObject).Count > 0)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        static List<T> Handlers<T>(GameObject go) where T : class
        {
            List<T> found = new List<T>();
            foreach (Component c in go.components.ToArray())
            {
                if (c is T handler && (!(c is Behaviour b) || b.isActiveAndEnabled))
                {
                    found.Add(handler);
                }
            }
            return found;
        }

        static GameObject Resolve(string path)
        {
            path = (path ?? "").Trim().Trim('/');
            List<KeyValuePair<string, GameObject>> matches = new List<KeyValuePair<string, GameObject>>();
            foreach (KeyValuePair<string, GameObject> entry in ActiveObjects())
            {
                if (entry.Key == path)
                {
                    return entry.Value;
                }
                if (Matches(entry.Key, path) || Matches(PlayerLoop.PathOf(entry.Value), path))
                {
                    matches.Add(entry);
                }
            }
            if (matches.Count == 1)
            {
                return matches[0].Value;
            }
            if (matches.Count == 0)
            {
                throw new InvalidOperationException("no active object at " + path);
            }
            StringBuilder sb = new StringBuilder("more than one active object at " + path + ":");
            foreach (KeyValuePair<string, GameObject> entry in matches)
            {
                sb.Append("\n  ").Append(entry.Key);
            }
            throw new InvalidOperationException(sb.ToString());
        }

        static bool Matches(string full, string path)
        {
            return full == path || full.EndsWith("/" + path, StringComparison.Ordinal);
        }

        /// <summary>Every object active in the hierarchy with its path, roots first, then depth first.</summary>
        static List<KeyValuePair<string, GameObject>> ActiveObjects()
        {
            List<KeyValuePair<string, GameObject>> found = new List<KeyValuePair<string, GameObject>>();
            List<Transform> roots = new List<Transform>();
            foreach (GameObject root in PlayerLoop.Roots())
            {
                roots.Add(root.transform);
            }
            Walk(roots, "", found);
            return found;
        }

        static void Walk(List<Transform> siblings, string prefix, List<KeyValuePair<string, GameObject>> found)
        {
            foreach (Transform t in siblings.ToArray())
            {
                GameObject go = t.gameObject;
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                string path = prefix + Segment(siblings, t);
                found.Add(new KeyValuePair<string, GameObject>(path, go));
                Walk(t.children, path + "/", found);
            }
        }

        static string Segment(List<Transform> siblings, Transform t)
        {
            string name = t.gameObject.name;
            int index = 0;
            int count = 0;
            foreach (Transform sibling in siblings)
            {
                if (sibling.gameObject.name == name)
                {
                    if (sibling == t)
                    {
                        index = count;
                    }
                    count++;
                }
            }
            return count > 1 ? name + "[" + index + "]" : name;
        }
    }
}
