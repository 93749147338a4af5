/*
 * Builds a tray of four full-screen eraser buttons that tell World.theWorld which eraser to use.
 * The eraser id is chosen from the clicked button's column and the current Node.m_AcsActive value.
 * Rollovers play a highlight sound. Every handler first checks the public Enabled flag and does
 * nothing while it is false, so the tray can be muted without removing its buttons.
 */
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Nodes.MenuComponents.SubMenuComponents;

namespace DACS.Nodes.MenuComponents
{

public sealed class FullscreenEraseTray : Tray
{
    /// <summary>
    /// When this is false, rollovers and clicks return before any sound plays or any eraser
    /// changes; the buttons stay visible and clickable.
    /// </summary>
    public bool Enabled = true;

    public override int GetAssociatedToolTypeIndex()
    {
        return -1;
    }

    public override int GetAssociatedToolCategoryIndex()
    {
        return -1;
    }

    public FullscreenEraseTray(Node parentNode, int totalTimeInTenthsSeconds)
        : base(parentNode, totalTimeInTenthsSeconds)
    {
        string foldername = FilePaths.getSingleFolderPath(FilePaths.BaseDrawingToolsFSE, "ToolMenu")+"/";
        m_trayImage = new Images.TextureImage(foldername + "A1TLFSE001.png");
        SetTrayPosition();

      // The four buttons share row y 83, with x stepping 140 from 242 to 662. Each shows its own
      // entry of m_FSETextureFileName and uses A1TLFSE003.png as its highlight image.
      HighlightedButton FSEChoice0 = new HighlightedButton(
            this, 242, 83,
            m_FSETextureFileName[0],
            foldername + "A1TLFSE003.png");
        HighlightedButton FSEChoice1 = new HighlightedButton(
            this, 382, 83,
            m_FSETextureFileName[1],
            foldername + "A1TLFSE003.png");
        HighlightedButton FSEChoice2 = new HighlightedButton(
            this, 522, 83,
            m_FSETextureFileName[2],
            foldername + "A1TLFSE003.png");
        HighlightedButton FSEChoice3 = new HighlightedButton(
            this, 662, 83,
            m_FSETextureFileName[3],
             foldername + "A1TLFSE003.png");

        FSEChoice0.Rollover += button_OnTop;
        FSEChoice0.Click += choice0;
        FSEChoice1.Rollover += button_OnTop;
        FSEChoice1.Click += choice1;
        FSEChoice2.Rollover += button_OnTop;
        FSEChoice2.Click += choice2;
        FSEChoice3.Rollover += button_OnTop;
        FSEChoice3.Click += choice3;

        m_childNode.Add(FSEChoice0);
        m_childNode.Add(FSEChoice1);
        m_childNode.Add(FSEChoice2);
        m_childNode.Add(FSEChoice3);

    }

        private void button_OnTop()
        {
            if (!Enabled)
            {
                return;
            }
            Sound.Sfx("Highlight");
        }

    /// <summary>
    /// The eraser id is the column plus a per-mode tens value: AcsBase 0, AcsRalvovik 10,
    /// AcsTalrefen 20, AcsDino 30, AcsPritevio 40. For example, choice2 under AcsTalrefen sends 20
    /// + 2 = 22.
    /// </summary>
    private void choice0()
    {
        if (!Enabled)
        {
            return;
        }
        Sound.Sfx("Select_style");
        // An AcsID not listed here falls to default, so the style sound has already played but no
        // eraser is set.
        switch (Node.m_AcsActive)
        {
            default:
                break;
            case Node.AcsID.AcsBase:
                World.theWorld.SetNewFullScreenEraser(0);
                break;
            case Node.AcsID.AcsRalvovik:
                World.theWorld.SetNewFullScreenEraser(10);
                break;
            case Node.AcsID.AcsTalrefen:
                World.theWorld.SetNewFullScreenEraser(20);
                break;
            case Node.AcsID.AcsDino:
                World.theWorld.SetNewFullScreenEraser(30);
                break;
            case Node.AcsID.AcsPritevio:
                World.theWorld.SetNewFullScreenEraser(40);
                break;
        }
    }

    /// <summary>
    /// This is the same mapping as choice0 for column 1, giving 1 under AcsBase and 41 under
    /// AcsPritevio. A change to the mode list has to be repeated in all four handlers.
    /// </summary>
    private void choice1()
    {
        if (!Enabled)
            return;
        Sound.Sfx("Select_style");
        switch (Node.m_AcsActive)
        {
            default:
                break;
            case Node.AcsID.AcsBase:
                World.theWorld.SetNewFullScreenEraser(1);
                break;
            case Node.AcsID.AcsRalvovik:
                World.theWorld.SetNewFullScreenEraser(11);
                break;
            case Node.AcsID.AcsTalrefen:
                World.theWorld.SetNewFullScreenEraser(21);
                break;
            case Node.AcsID.AcsDino:
                World.theWorld.SetNewFullScreenEraser(31);
                break;
            case Node.AcsID.AcsPritevio:
                World.theWorld.SetNewFullScreenEraser(41);
                break;
        }
    }

    /// <summary>
    /// Column 2: ids 2, 12, 22, 32 and 42 in the same mode order.
    /// </summary>
    private void choice2()
    {
        if (!Enabled)
        {
            return;
        }
        Sound.Sfx("Select_style");
        switch (Node.m_AcsActive)
        {
            default:
                break;
            case Node.AcsID.AcsBase:
                World.theWorld.SetNewFullScreenEraser(2);
                break;
            case Node.AcsID.AcsRalvovik:
                World.theWorld.SetNewFullScreenEraser(12);
                break;
            case Node.AcsID.AcsTalrefen:
                World.theWorld.SetNewFullScreenEraser(22);
                break;
            case Node.AcsID.AcsDino:
                World.theWorld.SetNewFullScreenEraser(32);
                break;
            case Node.AcsID.AcsPritevio:
                World.theWorld.SetNewFullScreenEraser(42);
                break;
        }
    }

    /// <summary>
    /// Column 3: ids 3, 13, 23, 33 and 43, the last column of the four buttons.
    /// </summary>
    private void choice3()
    {
        if (!Enabled)
        {
            return;
        }
        Sound.Sfx("Select_style");
        switch (Node.m_AcsActive)
        {
            default:
                break;
            case Node.AcsID.AcsBase:
                World.theWorld.SetNewFullScreenEraser(3);
                break;
            case Node.AcsID.AcsRalvovik:
                World.theWorld.SetNewFullScreenEraser(13);
                break;
            case Node.AcsID.AcsTalrefen:
                World.theWorld.SetNewFullScreenEraser(23);
                break;
            case Node.AcsID.AcsDino:
                World.theWorld.SetNewFullScreenEraser(33);
                break;
            case Node.AcsID.AcsPritevio:
                World.theWorld.SetNewFullScreenEraser(43);
                break;
        }
    }
}
}
