using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace DACS
{
	/// <summary>
	/// Prints pages on the default printer, within the parent's limit of pages per session
	/// (PersistentData "PrintLimitSelected" and "MaxPrintPagesPerSession").
	/// </summary>
	public static class DACSPrint
	{
		private static int m_pagesPrintedThisSession = 0;

		/// <summary>
		/// True when the parent limits printing and printing that many more pages would pass the limit.
		/// </summary>
		public static bool IsPrintLimitReached(int pagesToPrint)
		{
			return ( pagesToPrint > PagesLeft() );
		} // IsPrintLimitReached()

		/// <summary>
		/// Prints one page per bitmap on the default printer, each scaled to fit the page's margins,
		/// keeping its aspect, and printed landscape (along the paper) when wider than tall. Pages past
		/// the print limit are not printed. Returns when the job has been handed to the printer, so the
		/// caller may dispose the bitmaps. A printing error (no printer) is logged, not thrown.
		/// </summary>
		public static void Print(Bitmap[] pages)
		{
			if ( pages == null )
			{
				return;
			} // if

			int pageCount = 0;
			foreach ( Bitmap page in pages )
			{
				if ( page != null )
				{
					pageCount++;
				} // if
			} // foreach

			int allowed = Math.Min(pageCount, PagesLeft());
			if ( allowed < pageCount )
			{
				LogFile.Log("DACSPrint: print limit reached; " + (pageCount - allowed) + " of " + pageCount + " pages not printed.");
			} // if
			if ( allowed <= 0 )
			{
				return;
			} // if

			Bitmap[] toPrint = new Bitmap[allowed];
			int next = 0;
			// Nulls are skipped, and only the first allowed pages are kept, in their order.
			foreach ( Bitmap page in pages )
			{
				if ( page != null && next < allowed )
				{
					toPrint[next++] = page;
				} // if
			} // foreach

			PrintJob job = new PrintJob(toPrint);
			PrintDocument document = null;
			try
			{
				document = new PrintDocument();
				document.DocumentName = "DACS";
				document.PrintController = new StandardPrintController();

				if ( !document.PrinterSettings.IsValid )
				{
					LogFile.Log("DACSPrint: no printer (\"" + document.PrinterSettings.PrinterName + "\"); nothing printed.");
					// Returning here still runs finally, which adds 0 pages and disposes the
					// document.
					return;
				} // if

				document.PrintPage += new PrintPageEventHandler(job.OnPrintPage);
				document.Print();
			}
			catch (Exception e)
			{
				LogFile.Log("DACSPrint: printing failed: " + e.ToString());
			}
			finally
			{
				// This runs in finally, so pages sent before an error still count against the
				// limit.
				m_pagesPrintedThisSession += job.PagesPrinted;
				if ( document != null )
				{
					document.Dispose();
				} // if
			}
		} // Print()

		// The pages that may still be printed this session.
		private static int PagesLeft()
		{
			// Any value other than exactly "Y" means no limit, and every page is then allowed.
			if ( PersistentData.getValueOf("PrintLimitSelected") != "Y" )
			{
				return int.MaxValue;
			} // if

			int maxPages;
			try
			{
				maxPages = int.Parse(PersistentData.getValueOf("MaxPrintPagesPerSession"));
			}
			catch (Exception)
			{
				maxPages = int.Parse(PersistentData.getDefaultValueOf("MaxPrintPagesPerSession"));
			}
			// Never below 0, even when the limit was set lower than the pages already printed.
			return Math.Max(0, maxPages - m_pagesPrintedThisSession);
		} // PagesLeft()

		/// <summary>
		/// One print job: hands the bitmaps to the printer one page at a time.
		/// </summary>
		private class PrintJob
		{
			private Bitmap[] m_pages;
			private int m_pageIndex = 0;
			private int m_pagesPrinted = 0;

			public PrintJob(Bitmap[] pages)
			{
				m_pages = pages;
			} // PrintJob()

			public int PagesPrinted
			{
				get { return m_pagesPrinted; }
			} // PagesPrinted

			public void OnPrintPage(object sender, PrintPageEventArgs e)
			{
				Bitmap page = m_pages[m_pageIndex];
				Rectangle bounds = e.MarginBounds;

				// A picture wider than tall is printed along the length of the paper, and the
				// other way round: turned a quarter (its top to the left) when its shape and the
				// paper's differ. The printer's own landscape setting is not relied on, as not
				// every platform's printing honours it.
				bool turn = ( page.Width > page.Height ) != ( bounds.Width > bounds.Height );
				// Example: an 800×600 picture on 650×900 portrait margins is turned, and the box
				// becomes 900×650. Scale = min(900/800, 650/600) ≈ 1.083, so it is drawn 867×650.
				float boxWidth = turn ? bounds.Height : bounds.Width;
				float boxHeight = turn ? bounds.Width : bounds.Height;

				// scale to fit the margins, keeping the aspect, and centre
				float scale = Math.Min(boxWidth / page.Width, boxHeight / page.Height);
				float width = page.Width * scale;
				float height = page.Height * scale;

				GraphicsState state = e.Graphics.Save();
				e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				// The picture is drawn centred on the origin, so the rotation turns it about the
				// middle of the margins.
				e.Graphics.TranslateTransform(bounds.Left + bounds.Width / 2f, bounds.Top + bounds.Height / 2f);
				if ( turn )
				{
					e.Graphics.RotateTransform(-90f);
				} // if
				e.Graphics.DrawImage(page, -width / 2f, -height / 2f, width, height);
				e.Graphics.Restore(state);

				m_pageIndex++;
				m_pagesPrinted++;
				// toPrint holds only non-null pages, so every index reached here has a bitmap.
				e.HasMorePages = ( m_pageIndex < m_pages.Length );
			} // OnPrintPage()
		}
	}
}
