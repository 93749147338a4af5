/*
 * Builds the special effects tray as a 4x2 grid of eight HighlightedButtons. Each shows an effect
 * icon and shares one highlight image. A click plays a sound and runs Node.ProcessImage with an
 * index from 0 to 7, and a rollover plays the highlight sound. Unlike the drawing trays shown with
 * it, it has no groups, size buttons or restored selection.
 */
using DACS.Nodes;
using DACS.Nodes.MenuComponents;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
    public sealed class SpecialEffectsTray : Tray
    {
        /// <summary>
        /// -1 for both indices, where the drawing trays return non-negative values.
        /// </summary>
        public override int GetAssociatedToolTypeIndex()
        {
            return -1;
        }

        public override int GetAssociatedToolCategoryIndex()
        {
            return -1;
        }

        public SpecialEffectsTray(Node parentNode, int totalTimeInTenthsSeconds) : base(parentNode, totalTimeInTenthsSeconds)
        {
            // Built by plain concatenation rather than FilePaths.getSingleFolderPath, so the
            // folder must be named exactly ToolMenu under the special effects base.
            string axBaseMenuPath = FilePaths.BaseDrawingToolsSpecialEffects
                + "/" + "ToolMenu";

            // all effects share the same highlight image
            string effectHighlightFileName = axBaseMenuPath+"/A1TLSPE003.png"; 

            string tdir = axBaseMenuPath + "/";
            m_trayImage = new TextureImage(tdir+"A1TLSPE001.png");

            string axThumbSubFolderPath = axBaseMenuPath
                + "/SpecialEffects_style_icons/";


            SetTrayPosition();

            // Columns step by 115 from x 279 to 624. effectChoice1 to 4 form the top row at y 35
            // and effectChoice5 to 8 the bottom row at y 133.
            HighlightedButton effectChoice1 = new HighlightedButton(this, 279, 35,
            axThumbSubFolderPath + "A1TLSPE02A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice2 = new HighlightedButton(this, 394, 35,
            axThumbSubFolderPath + "A1TLSPE04A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice3 = new HighlightedButton(this, 509, 35,
            axThumbSubFolderPath + "A1TLSPE07A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice4 = new HighlightedButton(this, 624, 35,
            axThumbSubFolderPath + "A1TLSPE03A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice5 = new HighlightedButton(this, 279, 133,
            axThumbSubFolderPath + "A1TLSPE05A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice6 = new HighlightedButton(this, 394, 133,
            axThumbSubFolderPath + "A1TLSPE08A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice7 = new HighlightedButton(this, 509, 133,
            axThumbSubFolderPath + "A1TLSPE06A.png",
            effectHighlightFileName);

            HighlightedButton effectChoice8 = new HighlightedButton(this, 624, 133,
            axThumbSubFolderPath + "A1TLSPE01A.png",
            effectHighlightFileName);

            // The icon file numbers do not follow the ProcessImage index; effectChoice1 shows
            // A1TLSPE02A but runs ProcessImage(0). Which effect a button applies is set only by
            // the handler subscribed here.
            effectChoice1.Rollover += button_OnTop;
            effectChoice1.Click += effectChoice_0;

            effectChoice2.Rollover += button_OnTop;
            effectChoice2.Click += effectChoice_1;

            effectChoice3.Rollover += button_OnTop;
            effectChoice3.Click += effectChoice_2;

            effectChoice4.Rollover += button_OnTop;
            effectChoice4.Click += effectChoice_3;

            effectChoice5.Rollover += button_OnTop;
            effectChoice5.Click += effectChoice_4;


            effectChoice6.Rollover += button_OnTop;
            effectChoice6.Click += effectChoice_5;

            effectChoice7.Rollover += button_OnTop;
            effectChoice7.Click += effectChoice_6;

            effectChoice8.Rollover += button_OnTop;
            effectChoice8.Click += effectChoice_7;

            m_childNode.Add(effectChoice1);
            m_childNode.Add(effectChoice2);
            m_childNode.Add(effectChoice3);
            m_childNode.Add(effectChoice4);

            m_childNode.Add(effectChoice5);
            m_childNode.Add(effectChoice6);
            m_childNode.Add(effectChoice7);
            m_childNode.Add(effectChoice8);
        }

        /// <summary>
        /// Each effect handler plays the same sound and then passes a fixed index to
        /// Node.ProcessImage. That index is the button number minus one.
        /// </summary>
        void effectChoice_0()
        {
            Sound.Sfx("Select_style");

            Node.ProcessImage(0);
        }

        void effectChoice_1()
        {
            Sound.Sfx("Select_style");

            Node.ProcessImage(1);
        }

        void effectChoice_2()
        {

            Sound.Sfx("Select_style");

            Node.ProcessImage(2);
        }

        void effectChoice_3()
        {

            Sound.Sfx("Select_style");

            Node.ProcessImage(3);
        }

        void effectChoice_4()
        {

            Sound.Sfx("Select_style");

            Node.ProcessImage(4);
        }

        void effectChoice_5()
        {
            Sound.Sfx("Select_style");

            Node.ProcessImage(5);
        }

        void effectChoice_6()
        {
            Sound.Sfx("Select_style");

            Node.ProcessImage(6);
        }

        void effectChoice_7()
        {
            Sound.Sfx("Select_style");

            Node.ProcessImage(7);
        }

        /// <summary>
        /// Shared by all eight buttons' Rollover events.
        /// </summary>
        void button_OnTop()
        {
            Sound.Sfx("Highlight");

        }
    }
}
