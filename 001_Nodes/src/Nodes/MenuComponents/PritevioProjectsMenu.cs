/*
 * Shows five buttons over a full-canvas background, and each one starts a Pritevio project. All
 * five share one glow image. Each pairs a rollover handler, which plays a highlight effect and
 * then speech, with a click handler, which plays a select effect and then starts its project
 * through World.theWorld. The journal button also opens the book menu for the project it starts.
 */
using System;

using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents.Buttons;
using DACS.Images;

namespace DACS.Nodes.MenuComponents
{
    /// <summary>
    /// Summary description for PritevioProjectsMenu.
    /// </summary>
    public sealed class PritevioProjectsMenu : Menu
    {        
        /// <summary>
        /// Creates a new <see cref="PritevioProjectsMenu" />
        /// </summary>
        /// <param name="parentNode">The node that referred us.</param>
        public PritevioProjectsMenu(Node parentNode)
            : base(parentNode)
        {
            string basePath = FilePaths.PritevioProjectsMenu + "/";
            // This one glow path serves all five buttons, so replacing the file changes every
            // button's highlight.
            string glowPath = basePath + "A4NPMEN007.png";

            m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
                basePath + "A4NPMEN001.png");

            // The buttons sit in a row of three (200, 380, 560 at 260) and a row of two (290, 470
            // at 436), spaced 180 apart.
            HighlightedButton starButton =
                    new HighlightedButton(this, 200, 260,
                    basePath + "A4NPMEN002.png", glowPath);
            starButton.Click += new ButtonClickEventHandler(StarClick);
            starButton.Rollover += new ButtonRolloverEventHandler(StarRollover);

            HighlightedButton mapButton =
                    new HighlightedButton(this, 380, 260,
                    basePath + "A4NPMEN003.png", glowPath);
            mapButton.Click += new ButtonClickEventHandler(MapClick);
            mapButton.Rollover += new ButtonRolloverEventHandler(MapRollover);

            HighlightedButton travelChecklistButton =
                    new HighlightedButton(this, 560, 260,
                    basePath + "A4NPMEN004.png", glowPath);
            travelChecklistButton.Click += new ButtonClickEventHandler(ChecklistClick);
            travelChecklistButton.Rollover += new ButtonRolloverEventHandler(ChecklistRollover);

             HighlightedButton explorerHatButton =
                    new HighlightedButton(this, 290, 436,
                    basePath + "A4NPMEN005.png", glowPath);
            explorerHatButton.Click += new ButtonClickEventHandler(HatClick);
            explorerHatButton.Rollover += new ButtonRolloverEventHandler(HatRollover);

             HighlightedButton journalButton =
                    new HighlightedButton(this, 470, 436,
                    basePath + "A4NPMEN006.png", glowPath);
            journalButton.Click += new ButtonClickEventHandler(JournalClick);
            journalButton.Rollover += new ButtonRolloverEventHandler(JournalRollover);

            m_childNode.Add(starButton);
            m_childNode.Add(mapButton);
            m_childNode.Add(travelChecklistButton);
            m_childNode.Add(explorerHatButton);
            m_childNode.Add(journalButton);

        }

        #region Custom Rollover Methods

        private void StarRollover()
        {
            Sound.Sfx("Highlight");
            // Sound.say receives a two-row jagged array: the first row holds sound ids and the
            // second holds one entry per id. Only that second entry differs between the rollovers,
            // with 3 here and for the hat, and 2 for the map and checklist.
            Sound.say(new Object[][] { new string[] { "p50190", "p07522" },
                        new Object[] { "[450]", 3 } });
        }

        private void MapRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new Object[][] { new string[] { "p50220", "p07522" },
                        new Object[] { "[450]", 2 } });
        }

        private void ChecklistRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new Object[][] { new string[] { "p50120", "p07522" },
                        new Object[] { "[450]", 2 } });
        }

        private void HatRollover()
        {
            Sound.Sfx("Highlight");
            Sound.say(new Object[][] { new string[] { "p50150", "p07522" },
                        new Object[] { "[450]", 3 } });
        }
        private void JournalRollover()
        {
            Sound.Sfx("Highlight");
            // The journal rollover passes a single id string instead of the two-row array.
            Sound.say("p50020");
        }
        #endregion

        #region Custom Click Methods

        private void StarClick()
        {
            // The select effect plays before the project starts, so it is heard during the switch.
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PritevioProjectsStarPocket(World.theWorld));
        }

        private void MapClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PritevioProjectsMapMaker(World.theWorld));
        }

        private void ChecklistClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PritevioProjectsChecklist(World.theWorld));
        }

        private void HatClick()
        {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new PritevioProjectsExplorerHat(World.theWorld));
        }

        private void JournalClick()
        {
            Sound.Sfx("Select");
            // The journal is typed as a BookProject so the same instance can be started and then
            // passed to CreateABookMenu. The other four clicks only start a project.
            BookProject b = new PritevioProjectsJournal(World.theWorld);
            World.theWorld.StartProject(b);
            World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, b));
        }
        #endregion
    }
}
