/*
 * Fits an NGUI panel or anchor to the device safe area. Awake caches the screen size, the
 * safe-area rectangle, the height-to-width ratio and the panel's window size. It narrows the panel
 * by a fixed 120 units when the safe area starts to the right of the screen's left edge.
 * SetSafeAreaPanel and SetSafeAreaAnchor reuse the cached values, so they must be called after
 * Awake and do not follow later changes in screen size or orientation. The object needs a UIPanel
 * for Awake and SetSafeAreaPanel, and a UIAnchor for SetSafeAreaAnchor.
 */
using UnityEngine;

public class SafeAreaNGUIPanel : MonoBehaviour
{
    private Vector2 screenSize;
    private Vector2 safeAreaSize;
    private Vector2 panelSize;

    private Vector2 safeAreaPosition;
    private Vector2 anchorOffset;

    private float screenRatio;

    private Rect finalPanelSize;

    private UIAnchor _anchor;

    private bool isPanel = true;
    private bool isDebug = true;

    private void Awake()
    {
        screenSize = new Vector2(Screen.width, Screen.height);
        safeAreaSize = new Vector2(Screen.safeArea.width, Screen.safeArea.height);
        safeAreaPosition = Screen.safeArea.position;

        // Height over width, for example 1000/2000 = 0.5 on a landscape 2000x1000 screen.
        // SetSafeAreaAnchor scales its offsets by this value.
        screenRatio = screenSize.y / screenSize.x;
        panelSize = GetComponent<UIPanel>().GetWindowSize();

        bool isPlanHasCutout = false;

        // A safe area that begins right of x = 0 is taken as a left-side cutout. A cutout only at
        // the top or bottom leaves x at 0 and the panel at full size.
        if (Screen.safeArea.position.x > 0)
        {
            isPlanHasCutout = true;
        }

        if (isPlanHasCutout)
        {
            // The panel keeps its origin and height and loses 120 units of width; a 1334-unit
            // panel becomes 1214.
            GetComponent<UIPanel>().SetRect(0, 0, panelSize.x - 120, panelSize.y);
        }
        else
        {
            GetComponent<UIPanel>().SetRect(0, 0, panelSize.x, panelSize.y);
        }
    }

    public void SetSafeAreaPanel()
    {
        // Turns the safe area from screen pixels into panel units. For example, on a 2000x1000
        // screen with a 1000-unit-wide panel and a safe-area x of 100, x = 100*1000/2000 = 50.
        finalPanelSize = new Rect((safeAreaPosition.x * panelSize.x) / screenSize.x,
            (safeAreaPosition.y * panelSize.y) / screenSize.y,
            (safeAreaSize.x / screenSize.x) * panelSize.x,
            (safeAreaSize.y / screenSize.y) * panelSize.y);

        // Replaces whatever rectangle Awake set, including the 120-unit narrowing.
        GetComponent<UIPanel>().SetRect(finalPanelSize.x, finalPanelSize.y, finalPanelSize.width, finalPanelSize.height);
    }

    /// <summary>
    /// Moves this object's UIAnchor in from the safe-area inset. The first call takes the anchor
    /// and keeps its pixel offset as the base, so a repeat call gives the same offset.
    /// </summary>
    public void SetSafeAreaAnchor()
    {
        if (_anchor == null)
        {
            // GetComponent runs only on the first call; without a UIAnchor on the object, reading
            // its offset on the next line throws.
            _anchor = GetComponent<UIAnchor>();
            anchorOffset = _anchor.pixelOffset;
        }
        // Every side shifts x right by the scaled safe-area x. All sides except TopLeft move y
        // down by the scaled safe-area y, while TopLeft moves it up. Take a 2000x1000 screen, a
        // 1000x500 panel and a safe area at (100, 40): x grows by 100*1000/2000*0.5 = 25 and y
        // changes by 40*500/1000*0.5 = 10.
        switch (_anchor.side)
        {
            case UIAnchor.Side.Bottom:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.BottomLeft:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.BottomRight:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.Center:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.Left:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.Right:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.Top:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.TopLeft:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y + (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;

            case UIAnchor.Side.TopRight:
                _anchor.pixelOffset = new Vector2(anchorOffset.x + (safeAreaPosition.x * panelSize.x) / screenSize.x * screenRatio, anchorOffset.y - (safeAreaPosition.y * panelSize.y) / screenSize.y * screenRatio);
                break;
        }
    }
}
