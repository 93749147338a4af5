/*
 * Holds a chosen month and year, starting from the current date, and shows them as a month artwork
 * image and a year drawn as text, with four arrow buttons to change them. Month changes clamp to
 * 1–12 and reload the month image from a twelve-entry path array indexed by month minus one, while
 * year changes only alter the number that is drawn. Render draws the base content first, then the
 * boxes, month image, year text and child buttons inside one scene. Save writes month then year as
 * two lines of data.txt, and Load reads them back in that order and reloads the image.
 */
using System;
using System.Drawing;
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;
using Microsoft.DirectX.Direct3D;
using System.Windows.Forms;

using System.IO;

namespace DACS.Nodes.Projects.ProjectSteps
{
    /// <summary>
    /// CalendarMonthYearStep lets the user choose a month and a year.
    /// </summary>
    public sealed class CalendarMonthYearStep : IntroProjectStep  
    {
        /// <summary>
        /// The month handlers keep this in 1..12, because LoadMonthImage indexes m_MonthFiles with
        /// m_Month - 1.
        /// </summary>
        private int     m_Month;
        private int     m_Year;

        private TextureImage m_MonthYearBox;
        /// <summary>
        /// One path per month, in the order given in the constructor, read at index month minus
        /// one.
        /// </summary>
        private string[]    m_MonthFiles;
        /// <summary>
        /// Replaced whenever the month changes, with the previous texture disposed first.
        /// </summary>
        private TextureImage m_MonthImage;

        private System.Drawing.Font m_font;
        /// <summary>
        /// Built from m_font; this is the font that actually draws the year.
        /// </summary>
        private Microsoft.DirectX.Direct3D.Font m_dxFont;
            
        /// <summary>
        /// Retrieves the chosen month.
        /// </summary>
        public int Month { get { return m_Month; } }

        /// <summary>
        /// Retrieves the chosen year.
        /// </summary>
        public int Year { get { return m_Year; } }

        /// <summary>
        /// Constructs a step.
        /// </summary>
        /// <param name="parentProject">The project we are part of.</param>
        public CalendarMonthYearStep(Project parentProject, string baseImageName, Object phrase, int stepId)
            : base(parentProject, baseImageName, null, phrase, -2)
        {
            // intialize to current month and year
            m_Month = System.DateTime.Now.Month; 
            m_Year = System.DateTime.Now.Year; 
            m_MonthImage = null;

            // step id
            m_stepId = stepId;

            // setup file paths
            String basePath = FilePaths.BasePaperProjectsCalendar + "/00_Menu/02_Date";
            // This single texture is drawn twice in Render, behind the month and behind the year.
            m_MonthYearBox = new TextureImage(basePath + "/A1PP5MEN08.png");

            // month artwork directory
            string artRootPath = FilePaths.BaseDrawingToolsStamper + "/A1TLSTAM";
            // The order of these twelve names fixes which image each month number loads.
            m_MonthFiles = FilePaths.buildPaths(artRootPath, new String[] {
                "A1TLSTAM37.png", "A1TLSTAM38.png", "A1TLSTAM39.png", "A1TLSTAM40.png",
                "A1TLSTAM41.png", "A1TLSTAM42.png", "A1TLSTAM43.png", "A1TLSTAM44.png", 
                "A1TLSTAM45.png", "A1TLSTAM46.png", "A1TLSTAM47.png", "A1TLSTAM48.png" });

            // load first month image
            LoadMonthImage();

            // month buttons
            OffsetButton monthUpButton = new OffsetButton(this, 480, 184, 0, FilePaths.ARROW_PUSHDOWN_PIXELS,
                basePath + "/A1PP5MEN09.png");
            monthUpButton.Click += new ButtonClickEventHandler(this.SelectNextMonth);

            OffsetButton monthDnButton = new OffsetButton(this, 480, 332, 0, FilePaths.ARROW_PUSHDOWN_PIXELS,
                basePath + "/A1PP5MEN10.png");
            monthDnButton.Click += new ButtonClickEventHandler(this.SelectPrevMonth);

            // year buttons
            OffsetButton yearUpButton = new OffsetButton(this, 480, 388, 0, FilePaths.ARROW_PUSHDOWN_PIXELS,
                basePath + "/A1PP5MEN09.png");
            yearUpButton.Click += new ButtonClickEventHandler(this.SelectNextYear);

            OffsetButton yearDnButton = new OffsetButton(this, 480, 536, 0, FilePaths.ARROW_PUSHDOWN_PIXELS,
                basePath + "/A1PP5MEN10.png");
            yearDnButton.Click += new ButtonClickEventHandler(this.SelectPrevYear);

            // font for year
            try
            {
                // If this font cannot be created, the catch falls back to the menu font, which
                // Dispose then leaves undisposed.
                m_font = new System.Drawing.Font("Arial Rounded MT Bold", 48, FontStyle.Italic | FontStyle.Bold);
            }
            catch
            {
                // backup font
                m_font = SystemInformation.MenuFont;
            }
            // Created only after m_font is settled, on the shared video card device.
            m_dxFont = new Microsoft.DirectX.Direct3D.Font(VideoCardAware.m_videoCard, m_font);

            

            // add buttons
            m_childNode.Add(monthUpButton);
            m_childNode.Add(monthDnButton);
            m_childNode.Add(yearUpButton);
            m_childNode.Add(yearDnButton);
        }

        private void SelectNextMonth()
        {
            // Clamps at 12 instead of wrapping, so clicking at December adds 0 and just reloads
            // the same image.
            m_Month += (m_Month < 12 ? 1 : 0);
            LoadMonthImage();
        }
        private void SelectPrevMonth()
        {
            // Same clamp at the low end: at 1 nothing is subtracted.
            m_Month -= (m_Month > 1 ? 1 : 0);
            LoadMonthImage();
        }
        private void SelectNextYear()
        {
            // The year has no bound in either direction.
            ++m_Year;
        }
        private void SelectPrevYear()
        {
            --m_Year;
        }

        private void LoadMonthImage()
        {
            // Null only on the constructor's first call, before any image exists.
            if (m_MonthImage != null)
            {
                m_MonthImage.Dispose();
            }
            // For example, m_Month 3 loads the third path, index 2.
            m_MonthImage = new TextureImage(m_MonthFiles[m_Month - 1]);
        }

        /// <summary>
        /// Renders the step.
        /// </summary>
        public override void Render()
        {

            // The base content is drawn before this step opens its own scene.
            base.Render();

            // Everything up to EndScene, including the child buttons, is drawn in this one scene.
            VideoCardAware.m_videoCard.BeginScene();
            m_MonthYearBox.SafeRender(256, 220);
            m_MonthImage.SafeRender(256, 27, 0.6289f, 0.33f);
            m_MonthYearBox.SafeRender(256, 428);
            // The year is centred in the rectangle (405, 450, 210, 80), mapped to window
            // coordinates, over the second box at y 428, in black with alpha 160.
            m_dxFont.DrawText(null, m_Year.ToString(),
                DACSEnvironment.Screen.MapRectangleToWindow(new Rectangle(405, 450, 210, 80)),
                DrawTextFormat.Center | DrawTextFormat.VerticalCenter | DrawTextFormat.SingleLine, Color.FromArgb(160, 0, 0, 0).ToArgb());

            // if we have children, render them as well
            RenderChildNodes();   
            // RenderChildNodes has to stay before this call so the buttons are drawn in the same
            // scene.
            VideoCardAware.m_videoCard.EndScene();

        }

        /// <summary>
        /// Frees resources as necessary.
        /// </summary>
        public override void Dispose()
        {
            m_MonthImage.Dispose();
            m_MonthYearBox.Dispose();
            m_dxFont.Dispose();
            // Skips the menu-font fallback that the constructor may have chosen.
            if (m_font != SystemInformation.MenuFont) m_font.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Implements save functionality.
        /// </summary>
        /// <param name="stepOutputPrefix">The path that our save
        /// method is to add its information to.</param>
        public override void Save(string stepOutputPrefix)
        {
            // Passing false overwrites any existing data.txt instead of appending to it.
            StreamWriter stepOutput = new StreamWriter(stepOutputPrefix + "data.txt",
                false);

            // Month is written before year, and Load must read them in this same order.
            stepOutput.WriteLine(m_Month);
            stepOutput.WriteLine(m_Year);

            stepOutput.Close();
        }

        /// <summary>
        /// Implements load functionality.
        /// </summary>
        /// <param name="stepInputPrefix">The path that our load
        /// method is to read from.</param>
        public override void Load(string stepInputPrefix)
        {
            StreamReader stepInput = new StreamReader(stepInputPrefix + "data.txt");

            // Int32.Parse throws if the line is missing or is not a number, so a short or
            // malformed file stops the load here.
            m_Month = Int32.Parse(stepInput.ReadLine()); 
            m_Year = Int32.Parse(stepInput.ReadLine());

            stepInput.Close();

            // Reloads the image so that it matches the month that was just read.
            LoadMonthImage();
        }

        

    }
}
