// Stand-in for the EZGUI UI library (Above and Beyond Software), in the game's build of it: the controls
// keep their state (text, colour, value, toggle, list items, placement) and nothing is drawn. A tap on a
// button calls methodToInvoke on scriptWithMethodToInvoke, with methodIndex as its argument where the
// method takes one; the host taps through Tap().
using System.Collections.Generic;
using UnityEngine;

// what the tappable controls share
public class AutoSpriteControlBase : MonoBehaviour
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public int methodIndex;
	public bool controlIsEnabled = true;

	// The host's finger: calls the control's method as EZGUI does. False when the control can't be tapped.
	public virtual bool Tap()
	{
		if (!controlIsEnabled || !gameObject.active) return false;
		if (scriptWithMethodToInvoke != null && methodToInvoke != "")
			EngineLoop.CallMessage(scriptWithMethodToInvoke, methodToInvoke, methodIndex);
		return true;
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public Color color = Color.white;
	CONTROL_STATE m_state = CONTROL_STATE.NORMAL;

	// ACTIVE while the finger holds the button
	public CONTROL_STATE controlState { get { return m_state; } }
	public void SetControlState(CONTROL_STATE state) { m_state = state; }
	public Color Color { get { return color; } set { color = value; } }
	public void SetColor(Color c) { color = c; }
}

public class UIRadioBtn : AutoSpriteControlBase
{
	public int radioGroup;
	bool m_value;

	// Selecting one button deselects the others of its group under the same parent.
	public bool Value
	{
		get { return m_value; }
		set
		{
			m_value = value;
			if (!value || transform.parent == null) return;
			foreach (UIRadioBtn other in transform.parent.GetComponentsInChildren<UIRadioBtn>(true))
				if (other != this && other.radioGroup == radioGroup && other.transform.parent == transform.parent) other.m_value = false;
		}
	}

	public override bool Tap()
	{
		if (!controlIsEnabled || !gameObject.active) return false;
		Value = true;
		return base.Tap();
	}
}

public class UIStateToggleBtn : AutoSpriteControlBase { }

public class SpriteText : MonoBehaviour
{
	public enum Alignment_Type { Left, Center, Right }
	public enum Anchor_Pos { Upper_Left, Upper_Center, Upper_Right, Middle_Left, Middle_Center, Middle_Right, Lower_Left, Lower_Center, Lower_Right }

	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;
	public Alignment_Type alignment;
	public Anchor_Pos anchor;

	public string Text { get { return text; } set { text = value ?? ""; } }
	public Color Color { get { return color; } set { color = value; } }
	public void SetColor(Color c) { color = c; }
	public void SetCharacterSize(float size) { characterSize = size; }
	public void SetCamera() { }
}

public class UIPanel : MonoBehaviour { }

public class UITextField : AutoSpriteControlBase
{
	public string text = "";
	public string Text { get { return text; } set { text = value ?? ""; } }
}

public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	float m_value = -1f;
	public float Value
	{
		get { return m_value < 0f ? defaultValue : m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}

public class UIProgressBar : MonoBehaviour
{
	public Color color = Color.white;
	float m_value;
	public float Value { get { return m_value; } set { m_value = Mathf.Clamp01(value); } }
	public Color Color { get { return color; } set { color = value; } }
}

public interface IUIListObject
{
	GameObject gameObject { get; }
	Transform transform { get; }
}

public class UIListItemContainer : MonoBehaviour, IUIListObject { }

public class UIScrollList : MonoBehaviour
{
	readonly List<IUIListObject> m_items = new List<IUIListObject>();
	public GameObject[] sceneItems = new GameObject[0];
	public Vector2 viewableArea;
	public Camera renderCamera;
	public bool positionItemsImmediately = true;

	public int Count { get { return m_items.Count; } }

	void Start()
	{
		foreach (GameObject item in sceneItems)
		{
			IUIListObject listObject = item.GetComponent<IUIListObject>() ?? item.AddComponent<UIListItemContainer>();
			if (!m_items.Contains(listObject)) m_items.Add(listObject);
		}
	}

	public void AddItem(GameObject item)
	{
		AddItem(item.GetComponent<IUIListObject>() ?? item.AddComponent<UIListItemContainer>());
	}

	public void AddItem(IUIListObject item)
	{
		item.transform.parent = transform;
		m_items.Add(item);
	}

	public IUIListObject GetItem(int index) { return m_items[index]; }

	public void ClearList(bool destroy)
	{
		foreach (IUIListObject item in m_items)
		{
			if (destroy) Object.Destroy(item.gameObject);
			else item.transform.parent = null;
		}
		m_items.Clear();
	}

	public void PositionItems() { }
	public void RepositionItems() { }
	public void ScrollToItem(int index, float scrollTime) { }
	public void SetViewableAreaPixelDimensions(Camera cam, int width, int height) { viewableArea = new Vector2(width, height); }
}

public class EZScreenPlacement : MonoBehaviour
{
	public enum HORIZONTAL_ALIGN { NONE, SCREEN_LEFT, SCREEN_RIGHT, SCREEN_CENTER, OBJECT }
	public enum VERTICAL_ALIGN { NONE, SCREEN_TOP, SCREEN_BOTTOM, SCREEN_CENTER, OBJECT }

	public class RelativeTo
	{
		public HORIZONTAL_ALIGN horizontal = HORIZONTAL_ALIGN.SCREEN_CENTER;
		public VERTICAL_ALIGN vertical = VERTICAL_ALIGN.SCREEN_CENTER;
	}

	public RelativeTo relativeTo = new RelativeTo();
	public Transform relativeObject;
	public Vector3 screenPos;

	public void SetCamera() { }

	// Puts the object at screenPos from the object it is placed by, or from the screen's centre.
	public void PositionOnScreen()
	{
		bool byObject = relativeTo.horizontal == HORIZONTAL_ALIGN.OBJECT && relativeObject != null;
		Vector3 origin = byObject ? relativeObject.position : Vector3.zero;
		transform.position = origin + screenPos;
	}

	public void PositionOnScreenRecursively()
	{
		if (relativeObject != null && relativeObject.GetComponent<EZScreenPlacement>() != null)
			relativeObject.GetComponent<EZScreenPlacement>().PositionOnScreenRecursively();
		PositionOnScreen();
	}
}
