using System;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Does Unity's part for the menu: builds the menu scene in code as the scene file would, starts
/// MenuAPI, runs the frames, and takes typed presses, one command a line.
/// </summary>
public class MenuHost
{
    private const float FrameTime = 0.1f;
    private const float CommandTime = 2;

    private readonly GameObject _Root;

    public readonly MenuAPI Menu;

    /// <summary>
    /// Builds the scene anew, in place of any scene that was there, and starts it.
    /// </summary>
    public MenuHost()
    {
        GameObject oldRoot = GameObject.Find("MenuAPI");
        if (oldRoot != null)
            GameObject.Destroy(oldRoot);

        _Root = new GameObject("MenuAPI");
        Menu  = (MenuAPI)AddFields(_Root.AddComponent(typeof(MenuAPI)), null);

        foreach (Type type in typeof(Dialog).Assembly.GetTypes())
            if (type.IsSubclassOf(typeof(Dialog)))
                Add(_Root, type.Name, type, null);

        GameObject collection = GameObject.Find("MenuAPI/CollectionDlg");
        Dialog collectionDlg = (Dialog)collection.GetComponent(typeof(Dialog));
        Add(collection, "BuyBtn", typeof(UIButton), collectionDlg);
        UIScrollList scrollList = (UIScrollList)Add(collection, "ScrollList", typeof(UIScrollList), collectionDlg);
        for (int page = 1; page <= 4; ++page)
        {
            Component pageItem = Add(collection, "Page_" + page, typeof(UIListItemContainer), collectionDlg);
            scrollList.AddItem((IUIListObject)pageItem);
            for (int shelf = 1; shelf <= 3; ++shelf)
            {
                GameObject shelfObject = new GameObject("Shelf_" + shelf);
                shelfObject.transform.parent = pageItem.transform;
                for (int item = 1; item <= 3; ++item)
                    Add(shelfObject, "BigItem_" + item, typeof(PackedSprite), collectionDlg);
                Add(shelfObject, "LevelBtn", typeof(LevelButton), collectionDlg);
            }
            Add(collection, "Dot_" + page, typeof(PackedSprite), collectionDlg);
        }

        GameObject selectLevel = GameObject.Find("MenuAPI/SelectLevelDlg");
        for (int level = 1; level <= WorldDesc.LevelsPerWorld[(int)WorldType.Cave]; ++level)
            Add(selectLevel, "Level_" + level, typeof(LevelButton), (Dialog)selectLevel.GetComponent(typeof(Dialog)));

        _Root.SendMessage("Start");
    }

    /// <summary>
    /// Adds a child object with a component of that type; a button named XBtn invokes OnX on its
    /// dialog.
    /// </summary>
    private Component Add(GameObject parent, string name, Type type, Dialog dialog)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        Component component = child.AddComponent(type);

        UIButton button = component as UIButton;
        if (button != null)
        {
            button.scriptWithMethodToInvoke = dialog;
            button.methodToInvoke = "On" + name.Replace("Btn", "");
        }
        return AddFields(component, dialog ?? component as Dialog);
    }

    /// <summary>
    /// Gives each public field of a dialog, of MenuAPI and of LevelButton a child object of its
    /// name with a component of its type.
    /// </summary>
    private Component AddFields(Component component, Dialog dialog)
    {
        if (component is Dialog || component is MenuAPI || component is LevelButton)
            foreach (FieldInfo field in component.GetType().GetFields())
                field.SetValue(component, Add(component.gameObject, field.Name, field.FieldType, dialog));
        return component;
    }

    /// <summary>
    /// Runs one command: `show DialogName`, `type text`, or `DialogName handler`, which presses
    /// the button wired to the handler where there is one; then runs the frames.
    /// </summary>
    public void Command(string line)
    {
        string[] words = line.Split(new char[] { ' ' }, 2);
        if (words[0] == "show")
            Menu.ShowDialog((DialogName)Enum.Parse(typeof(DialogName), words[1]));
        else if (words[0] == "type")
        {
            foreach (Component field in _Root.GetComponentsInChildren(typeof(UITextField)))
                if (field.transform.parent.gameObject.active)
                    ((UITextField)field).Text = words[1];
        }
        else
            Press(GameObject.Find("MenuAPI/" + words[0]), words[1]);
        RunFrames();
    }

    private void Press(GameObject dialog, string handler)
    {
        foreach (Component button in dialog.GetComponentsInChildren(typeof(UIButton)))
            if (((UIButton)button).methodToInvoke == handler)
            {
                ((UIButton)button).Press();
                return;
            }
        dialog.SendMessage(handler);
    }

    /// <summary>
    /// Calls Update on each active object for the game time that a command takes.
    /// </summary>
    public void RunFrames()
    {
        Time.deltaTime = FrameTime;
        for (float time = 0; time < CommandTime; time += FrameTime)
            foreach (Component transform in _Root.GetComponentsInChildren(typeof(Transform)))
                if (transform.gameObject.active)
                    transform.gameObject.SendMessage("Update");
    }

    /// <summary>
    /// Each visible dialog with the state of its visible parts.
    /// </summary>
    public string DescribeScreen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (Component dialog in _Root.GetComponentsInChildren(typeof(Dialog)))
        {
            if (!dialog.gameObject.active)
                continue;
            screen.AppendLine("[" + dialog.gameObject.name + "]");
            foreach (Component part in dialog.GetComponentsInChildren(typeof(MonoBehaviour)))
                if (part.gameObject.active && part.ToString() != part.GetType().ToString())
                    screen.AppendLine("  " + PathOf(part.transform, dialog.transform) + ": " + part);
        }
        return screen.ToString();
    }

    private static string PathOf(Transform part, Transform dialog)
    {
        return part.parent == dialog ? part.gameObject.name : PathOf(part.parent, dialog) + "/" + part.gameObject.name;
    }

    public static void Main()
    {
        MenuHost host = new MenuHost();
        host.RunFrames();
        Console.Write(host.DescribeScreen());

        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            host.Command(line);
            Console.Write(host.DescribeScreen());
        }
    }
}
