/*
 * Shows the Talrefen projects screen: five highlighted buttons over a full-canvas background, all
 * sharing one highlight image. Hovering a button plays the "Highlight" effect and a spoken
 * description. Clicking plays "Select" and starts one project through World.theWorld.StartProject.
 * The album also opens CreateABookMenu on that same project instance.
 */
using DACS.Images;
using DACS.Nodes.Projects;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes.MenuComponents {
    /// <summary>
    /// The Talrefen Projects menu!!
    /// </summary>
    public sealed class TalrefenProjectsMenu : Menu {
        public TalrefenProjectsMenu(Node parentNode)
            : base(parentNode) {
            string imagesPath = FilePaths.TalrefenProjectsMenu + @"/";
            // One highlight image path is reused by all five buttons.
            string menuHighlightPath = imagesPath + "A5NPMEN007.png";
            m_menuImage = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, imagesPath + "A5NPMEN001.png");

            // The buttons sit in two rows spaced 180 apart horizontally: three at y 235 (x 200,
            // 380, 560) and two at y 411 (x 290, 470).
            HighlightedButton albumButton = new HighlightedButton(this, 200, 235, imagesPath + "A5NPMEN006.png", menuHighlightPath);
            albumButton.Rollover += new ButtonRolloverEventHandler(this.AlbumRollover);
            albumButton.Click += new ButtonClickEventHandler(this.AlbumClick);

            HighlightedButton dioramaButton = new HighlightedButton(this, 380, 235, imagesPath + "A5NPMEN002.png", menuHighlightPath);
            dioramaButton.Rollover += new ButtonRolloverEventHandler(this.DioramaRollover);
            dioramaButton.Click += new ButtonClickEventHandler(this.DioramaClick);

            HighlightedButton scopeButton = new HighlightedButton(this, 560, 235, imagesPath + "A5NPMEN004.png", menuHighlightPath);
            scopeButton.Rollover += new ButtonRolloverEventHandler(this.ScopeRollover);
            scopeButton.Click += new ButtonClickEventHandler(this.ScopeClick);

            HighlightedButton cardsButton = new HighlightedButton(this, 290, 411, imagesPath + "A5NPMEN005.png", menuHighlightPath);
            cardsButton.Rollover += new ButtonRolloverEventHandler(this.CardsRollover);
            cardsButton.Click += new ButtonClickEventHandler(this.CardsClick);

            HighlightedButton badgeButton = new HighlightedButton(this, 470, 411, imagesPath + "A5NPMEN003.png", menuHighlightPath);
            badgeButton.Rollover += new ButtonRolloverEventHandler(this.BadgeRollover);
            badgeButton.Click += new ButtonClickEventHandler(this.BadgeClick);


            m_childNode.Add(albumButton);
            m_childNode.Add(dioramaButton);
            m_childNode.Add(scopeButton);
            m_childNode.Add(cardsButton);
            m_childNode.Add(badgeButton);
        }

        /// <summary>
        /// The album rollover speaks a single clip; the other four rollovers pass a two-row
        /// object[][] to Sound.say.
        /// </summary>
        private void AlbumRollover() {
            Sound.Sfx("Highlight");
            Sound.say("p61150");
        }

        private void DioramaRollover() {
            Sound.Sfx("Highlight");
            // The two rows are parallel. Row one lists clip identifiers, and row two holds one
            // entry per clip: "[450]" beside the first and an integer beside "p07522".
            Sound.say(
            new object[][] {
                            new string[] {"p60820", "p07522"},
                            new object[] {"[450]", 3 }
            });
        }

        private void ScopeRollover() {
            Sound.Sfx("Highlight");
            // For the scope the integer beside "p07522" is 2, the same value
            // TalrefenProjectsScope's summary text pairs with "p07522".
            Sound.say(
                new object[][] {
                            new string[] {"p60830", "p07522"},
                            new object[] {"[450]", 2 }
            });
        }

        private void CardsRollover() {
            Sound.Sfx("Highlight");
            Sound.say(
                new object[][] {
                            new string[] {"p60850", "p07522"},
                            new object[] {"[450]", 3 }
            });
        }

        private void BadgeRollover() {
            Sound.Sfx("Highlight");
            Sound.say(
                new object[][] {
                            new string[] {"p60840", "p07522"},
                            new object[] {"[450]", 2 }
            });
        }

        private void AlbumClick() {
            Sound.Sfx("Select");
            // TalrefenProjectsAlbum is typed as BookProject, the type the studio menu's book
            // handler hands to CreateABookMenu. Here too the project is started before the book
            // menu is opened on it.
            BookProject p = new TalrefenProjectsAlbum(World.theWorld);
            World.theWorld.StartProject(p);
            World.theWorld.StartMenu(new CreateABookMenu(World.theWorld, p));
        }
        private void DioramaClick() {
            Sound.Sfx("Select");
            // The diorama, scope, cards and badge projects start directly, without a follow-up
            // menu.
            World.theWorld.StartProject(new TalrefenProjectsJungleDiorama(World.theWorld));
        }
        private void ScopeClick() {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new TalrefenProjectsScope(World.theWorld));
        }
        private void CardsClick() {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new TalrefenProjectsAnimalFactsCard(World.theWorld));
        }
        private void BadgeClick() {
            Sound.Sfx("Select");
            World.theWorld.StartProject(new TalrefenProjectsBadge(World.theWorld));
        }
    }
}
