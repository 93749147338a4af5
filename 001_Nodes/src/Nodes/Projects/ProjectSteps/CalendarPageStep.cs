/*
 * Design step for a calendar page that stamps the day numbers of a chosen month onto its
 * foreground mask before painting starts. Begin reads the month and year from the month/year step
 * and rebuilds the mask only when they differ from the last applied pair, then hands over to the
 * base Begin. MakeDateStrings lays the month out in a 5x7 grid. ApplyDateStrings redraws the
 * untouched first mask into a fresh texture and writes each cell's text using a layout picked by
 * the orientation step. The first mask is kept in m_originalMask so every rebuild starts from
 * clean artwork.
 */
using System;
using System.Drawing;
using Microsoft.DirectX;
using DACS.Images;
using DACSEnvironment;

namespace DACS.Nodes.Projects.ProjectSteps
{
    public class CalendarPageStep : DesignProjectStep
    {
        private CalendarOrientationStep m_orientationStep;
        private CalendarMonthYearStep m_monthYearStep;
        private bool m_datesApplied;
        private int m_appliedMonth;
        private int m_appliedYear;
        private TextureImage m_originalMask;

        public CalendarPageStep(Project parentProject, string iconName,
            object phrase, string maskName, int stepId,
            CalendarOrientationStep orientationStep, CalendarMonthYearStep monthYearStep)
            : base(parentProject, iconName, phrase, maskName, stepId)
        {
            m_orientationStep = orientationStep;
            m_monthYearStep = monthYearStep;
            m_datesApplied = false;
        }

        public override void Begin()
        {
            int month = m_monthYearStep.Month;
            int year = m_monthYearStep.Year;
            // m_datesApplied forces a build on the first Begin; later calls skip the redraw unless
            // the month or year changed.
            if (!m_datesApplied || month != m_appliedMonth || year != m_appliedYear)
            {
                ApplyDateStrings(MakeDateStrings(month, year));
                m_appliedMonth = month;
                m_appliedYear = year;
                m_datesApplied = true;
            }
            base.Begin();
        }

        public override void Dispose()
        {
            // The original mask is freed here only when a rebuilt mask has replaced it; otherwise
            // it is still m_stepMask, and the base Dispose frees it.
            if (m_originalMask != null && m_originalMask != m_stepMask)
            {
                m_originalMask.Dispose();
            }
            base.Dispose();
        }

        private string[] MakeDateStrings(int month, int year)
        {
            // 35 cells are five weeks of seven days, numbered row by row.
            string[] dates = new string[35];
            for (int i = 0; i < dates.Length; i++)
            {
                dates[i] = " ";
            }
            DateTime d = new DateTime(year, month, 1);
            DayOfWeek dow = d.DayOfWeek;
            // n is the grid column of day 1, with Sunday as column 0.
            int n = (int)dow;

            // For any language except English, weeks start on Monday, so every column shifts left
            // by one and Sunday wraps to column 6. A month starting on a Sunday gives n = 0, which
            // becomes 6.
            if (DACSLanguage.GetLanguage() != DACSLanguage.Language.English)
            {
                n--;
                if (n < 0)
                {
                    n = 6;
                }
            }

            int lastDate = DateTime.DaysInMonth(year, month);
            for (int i = 1; i <= lastDate; i++)
            {
                // Days past cell 34 wrap into the first row. For a 31-day month starting on
                // Saturday in English (n = 6), day 30 lands on cell 35 % 35 = 0 and day 31 on cell
                // 1.
                dates[(n + i - 1) % dates.Length] = i.ToString();
            }
            return dates;
        }

        private void ApplyDateStrings(string[] dateStrings)
        {
            // Orientation must be 1 or 2, meaning a choice was made, for this row index to fall
            // inside DATESTRING_PARAMS.
            int orientation = m_orientationStep.Orientation - 1;

            Font font;
            try
            {
                // If creating this named font throws, the system menu font is used instead.
                font = new Font("Arial Rounded MT Bold", 24f, FontStyle.Bold);
            }
            catch
            {
                font = System.Windows.Forms.SystemInformation.MenuFont;
            }
            Microsoft.DirectX.Direct3D.Font dxFont = new Microsoft.DirectX.Direct3D.Font(m_videoCard, font);
            // tmp is the mask in use before this rebuild. On the first call it is also recorded as
            // the original.
            TextureImage tmp = m_stepMask;
            if (m_originalMask == null)
            {
                m_originalMask = tmp;
            }
            m_stepMask = new TextureImage(m_CANVAS_WIDTH, m_CANVAS_HEIGHT);
            m_stepMask.ClearSurface(m_CLEAR_FOREGROUND_COLOR);
            m_videoCard.Transform.World = Matrix.Identity;
            // Identity world transform set just above, so the original mask is copied unscaled
            // into the new canvas-sized texture.
            m_originalMask.RenderToTarget(m_stepMask);
            // A mask from an earlier rebuild is disposed, so at most the original and the current
            // mask exist at once.
            if (tmp != m_originalMask)
            {
                tmp.Dispose();
            }

            TextureImage.BeginScene(m_stepMask);

            for (int i = 0; i < dateStrings.Length; i++)
            {
                // Row layout: [0] and [1] are the left and top of the first cell, [2] and [3] the
                // cell size, [4] and [5] the column and row pitch. For portrait, cell 8 (row 1,
                // column 1) gets x = 245 + 81 = 326 and y = 240 + 72 = 312.
                float x = DATESTRING_PARAMS[orientation][0] +
                    (i % 7) * DATESTRING_PARAMS[orientation][4];
                float y = DATESTRING_PARAMS[orientation][1] +
                    (i / 7) * DATESTRING_PARAMS[orientation][5];
                // Adding 0.5 before the int cast rounds to the nearest pixel; the text colour is
                // opaque black in ARGB.
                dxFont.DrawText(null, dateStrings[i], new Rectangle((int)(x + 0.5f),
                    (int)(y + 0.5f), (int)(DATESTRING_PARAMS[orientation][2] + 0.5f),
                    (int)(DATESTRING_PARAMS[orientation][3] + 0.5f)),
                    Microsoft.DirectX.Direct3D.DrawTextFormat.Center |
                    Microsoft.DirectX.Direct3D.DrawTextFormat.VerticalCenter |
                    Microsoft.DirectX.Direct3D.DrawTextFormat.SingleLine, unchecked((int)0xFF000000));
            }
            TextureImage.EndScene();
            dxFont.Dispose();
            // Disposal is skipped when the font compares equal to the menu font used as the
            // fallback.
            if (font != System.Windows.Forms.SystemInformation.MenuFont)
            {
                font.Dispose();
            }
        }

        /// <summary>
        /// One row per orientation (portrait, then landscape), read as x0, y0, cell width, cell
        /// height, column step and row step.
        /// </summary>
        private static readonly float[][] DATESTRING_PARAMS =
            new float[][] { new float[]{     245,     240,      40,      40,      81,      72},
                            new float[]{     188,     228,      40,      60,     100,      89}};
    }
}
