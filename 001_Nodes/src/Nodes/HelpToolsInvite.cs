/*
 * Builds and launches a timed on-screen help sequence for one of the integer IDs 101 to 110. The
 * constructor first loads a shared set of tool-icon textures and a buddy animation. A switch on
 * the ID then queues one list of sound keys through Sound.say and builds several
 * AnimationSequence2D objects, each showing an icon first at a common start point and then at its
 * own target point. Target points come from nudging the public topLeftX/topLeftY fields step by
 * step, so each icon's position depends on every offset applied before it in that case. All
 * sequences are added to World.theWorld.m_childNode and started before the constructor returns.
 */
#region Using Directives

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;

#endregion Using Directives

namespace DACS.Nodes
{
	/// <summary>
	/// A Node whose whole effect happens during construction. Nothing is drawn by the node itself;
	/// later work is driven by the sequences it registers with the world and by the Finished events
	/// wired to them.
	/// </summary>
	public class HelpToolsInvite : Node
	{
		/// <summary>
		/// Picks the switch branch. A value outside 101–110 matches no case and there is no
		/// default, so textures are still loaded and bud1 is still built, but nothing is queued,
		/// registered or started.
		/// </summary>
		private int m_animationID;
		/// <summary>
		/// Running target position. Field initializers run before the constructor body, so each new
		/// instance starts at 600,150 and the chosen case then adds its offsets in place. After
		/// construction the fields hold the last target reached, for example 933,210 for ID 101.
		/// Changing them later moves nothing, because each key frame received the float values at
		/// the moment it was built.
		/// </summary>
		public float topLeftX = 600f, topLeftY = 150f;
		/// <summary>
		/// Common start point used by the first key frame of every tool sequence. No case changes
		/// these fields, so every icon's first key frame sits at 800,200 whatever the ID.
		/// </summary>
		public float startX = 800f, startY = 200f;
		/// <summary>
		/// Does all of the loading, building, registering and starting in one pass; parentNode is
		/// used only by the base Node constructor, and animation is stored for the switch below.
		/// </summary>
		public HelpToolsInvite(Node parentNode, int animation) : base(parentNode) {
			m_animationID = animation;	
			// The four buddy frames come from one folder. Index 3 is reused on its own for the
			// second buddy segment, while buddy1 uses all four in order.
			string[] buddyFilePaths = { FilePaths.BaseBuddyAnimation + @"/A1BA22/" + "A1BA22F001.png",
										FilePaths.BaseBuddyAnimation + @"/A1BA22/" + "A1BA22F006.png",
										FilePaths.BaseBuddyAnimation + @"/A1BA22/" + "A1BA22F007.png",
										FilePaths.BaseBuddyAnimation + @"/A1BA22/" + "A1BA22F008.png" };
			// Folder passed to FilePaths.getFilePaths together with each icon file name below.
			// Every icon set comes from this one folder.
			string filePaths = FilePaths.BaseBuddyAnimation + @"/A1BA22/" + @"Tool_icons";
			
			// Every icon set is loaded before the switch, whatever the ID, so each case pays for
			// all of these loads. The sets used later are a from TL01, b from TL02, c from TL03, e
			// from TL05, f from TL06, g from TL07, h from TL08 and i from TL09.
			TextureImage[] a = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL01.png"));
			TextureImage[] b = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL02.png"));
			TextureImage[] c = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL03.png"));
			AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL04.png"));
			TextureImage[] e = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL05.png"));
			TextureImage[] f = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL06.png"));
			TextureImage[] g = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL07.png"));
			TextureImage[] h = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL08.png"));
			TextureImage[] i = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL09.png"));
			AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL10.png"));
			AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(filePaths, 
				"A1BA07TL11.png"));

			// Buddy cells are retrieved with an explicit size of m_HALF_CANVAS_WIDTH by 256,
			// unlike the icon sets above, which are retrieved from paths alone.
			float buddyWidth = m_HALF_CANVAS_WIDTH;
			float buddyHeight = 256;
			// buddy1 holds the four buddy frames in file order, 0 through 3.
			TextureImage[] buddy1 = AnimationSequence2D.RetrieveAnimationCells(buddyWidth, buddyHeight,
				buddyFilePaths[0], 
				buddyFilePaths[1],
				buddyFilePaths[2],
				buddyFilePaths[3]);

			buddyWidth = m_HALF_CANVAS_WIDTH;
			buddyHeight = 256;
			// buddy2 holds only the last buddy frame, twice, so key frames that use buddy2 show
			// that one image.
			TextureImage[] buddy2 = AnimationSequence2D.RetrieveAnimationCells(buddyWidth, buddyHeight,
				buddyFilePaths[3],
				buddyFilePaths[3]);
			// Buddy timeline with times 0, 3000, 6000, 8000 and 12000. It opens and closes on null
			// cell sets, uses buddy1 for the second frame and buddy2 for the third and fourth. All
			// five frames read topLeftX/topLeftY before the switch changes them, so the buddy
			// stays at 600,150 for every ID.
			AnimationSequence2D.KeyFrame[] key = new AnimationSequence2D.KeyFrame[5]; //group together
			key[0] = new AnimationSequence2D.KeyFrame(null,
			0, topLeftX, topLeftY, 1f, 1f);
			key[1] = new AnimationSequence2D.KeyFrame(buddy1,
			3000, topLeftX, topLeftY,1f, 1f);
			key[2] = new AnimationSequence2D.KeyFrame(buddy2,
			6000, topLeftX, topLeftY,1f, 1f);
			key[3] = new AnimationSequence2D.KeyFrame(buddy2,
			8000, topLeftX, topLeftY,1f, 1f);
			key[4] = new AnimationSequence2D.KeyFrame(null,
			12000, topLeftX, topLeftY,1f, 1f);
			// bud1 is built the same way for every ID, and in each case it is the first sequence
			// added to the world and the first one started.
			AnimationSequence2D bud1 = new AnimationSequence2D(this);
			bud1.m_keyFrame.Add(key[0]);
			bud1.m_keyFrame.Add(key[1]);
			bud1.m_keyFrame.Add(key[2]);
			bud1.m_keyFrame.Add(key[3]);
			bud1.m_keyFrame.Add(key[4]);
			// When bud1 finishes it is handed to World.theWorld.RemoveAnimation. The tool
			// sequences below instead send Finished to SoundEffect, or have no handler at all.
			bud1.Finished += new AnimationFinishedEventHandler(World.theWorld.RemoveAnimation);

			// Each case follows one pattern. It queues sound keys, then for each icon shifts the
			// running position, builds a start frame at startX,startY, a frame at the shifted
			// position and a closing null frame at that same position, and finally registers and
			// starts every sequence.
			switch (m_animationID) {
				  #region Rulers And Guides
				case 101:
					// The keys go to Sound.say as one array in a single call, before any sequence
					// in this case is built or started.
					string[] tempo = { "p03270", "p03280", "p03290", "p03300", "p03310", "p03320", "p03330", "p03340" };
					Sound.say(tempo);
					
					// Offsets are relative to the previous target. Starting from 600,150, the
					// seven icons in this case land at 688,190, then 708,130, 768,100, 828,80,
					// 853,65, 913,155 and 933,210. Reordering these blocks or changing one offset
					// moves every later icon.
					topLeftX = topLeftX + 88;
					topLeftY = topLeftY + 40;
					// This case uses times 0, 3000 and 12000, in line with the buddy timeline's
					// 12000 end. The other cases use 0, 1000 and 7000 instead.
					AnimationSequence2D.KeyFrame[] rule = new AnimationSequence2D.KeyFrame[3];
					rule[0] = new AnimationSequence2D.KeyFrame(a,
					0, startX, startY,1f, 1f);
					rule[1] = new AnimationSequence2D.KeyFrame(a, 
					3000, topLeftX, topLeftY, 1f, 1f);
					rule[2] = new AnimationSequence2D.KeyFrame(null,
					12000, topLeftX, topLeftY,1f, 1f);
					AnimationSequence2D ru = new AnimationSequence2D(this); 
					ru.m_keyFrame.Add(rule[0]);
					ru.m_keyFrame.Add(rule[1]);
					ru.m_keyFrame.Add(rule[2]);
					// In this case only ru and gu pop when they finish. ruSays, guSays, fin,
					// finalSay and finalWord carry no Finished handler.
					ru.Finished += new AnimationFinishedEventHandler(this.SoundEffect); // then sound
					
					// Second target, 688+20, 190-60 = 708,130, shown with b.
					topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 60;
					AnimationSequence2D.KeyFrame[] ruleSays = new AnimationSequence2D.KeyFrame[3];
					ruleSays[0] = new AnimationSequence2D.KeyFrame(b,
					0, startX, startY,1f, 1f); 
					ruleSays[1] = new AnimationSequence2D.KeyFrame(b,
					3000, topLeftX, topLeftY,1f, 1f); 
					ruleSays[2] = new AnimationSequence2D.KeyFrame(null,
					12000, topLeftX, topLeftY,1f, 1f); 
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D ruSays = new AnimationSequence2D(this);
					ruSays.m_keyFrame.Add(ruleSays[0]);
					ruSays.m_keyFrame.Add(ruleSays[1]);
					ruSays.m_keyFrame.Add(ruleSays[2]);

					// Third target, 708+60, 130-30 = 768,100, shown with f.
					topLeftX = topLeftX + 60;
					topLeftY = topLeftY - 30;
					
					 AnimationSequence2D.KeyFrame[] guide = new AnimationSequence2D.KeyFrame[3]; 
					guide[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY, 1f, 1f); 
											   
					guide[1] = new AnimationSequence2D.KeyFrame(f,
												   3000, topLeftX, topLeftY,1f, 1f); 
			
					guide[2] = new AnimationSequence2D.KeyFrame(null,
												   12000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D gu = new AnimationSequence2D(this);
					gu.m_keyFrame.Add(guide[0]);
					gu.m_keyFrame.Add(guide[1]);
					gu.m_keyFrame.Add(guide[2]);
					gu.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
				
					// Fourth target, 768+60, 100-20 = 828,80, shown with g.
					topLeftX = topLeftX + 60;
					topLeftY = topLeftY - 20;
					
					 AnimationSequence2D.KeyFrame[] guideSays = new AnimationSequence2D.KeyFrame[3]; 
					guideSays[0] = new AnimationSequence2D.KeyFrame(g,
												0, startX, startY,1f, 1f); 
					
					
					guideSays[1] = new AnimationSequence2D.KeyFrame(g,
												   3000, topLeftX, topLeftY,1f, 1f); 
					guideSays[2] = new AnimationSequence2D.KeyFrame(null,
												   12000, topLeftX, topLeftY,1f, 1f); 
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D guSays = new AnimationSequence2D(this);
					guSays.m_keyFrame.Add(guideSays[0]);
					guSays.m_keyFrame.Add(guideSays[1]);
					guSays.m_keyFrame.Add(guideSays[2]);
				
					
					 // Fifth target, 828+25, 80-15 = 853,65, shown with c.
					 topLeftX = topLeftX + 25;
					topLeftY = topLeftY - 15;
				
					 AnimationSequence2D.KeyFrame[] Final = new AnimationSequence2D.KeyFrame[3]; 
					Final[0] = new AnimationSequence2D.KeyFrame(c,
												0, startX, startY, 1f, 1f); 
					Final[1] = new AnimationSequence2D.KeyFrame(c,
												   3000, topLeftX, topLeftY,1f, 1f); 
				
			
					Final[2] = new AnimationSequence2D.KeyFrame(null,
												   12000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D fin = new AnimationSequence2D(this);
					fin.m_keyFrame.Add(Final[0]);
					fin.m_keyFrame.Add(Final[1]);
					fin.m_keyFrame.Add(Final[2]);
					
							
					// Sixth target, 853+60, 65+90 = 913,155, shown with h.
					topLeftX = topLeftX + 60;
					topLeftY = topLeftY + 90;
				
					 AnimationSequence2D.KeyFrame[] finalSays = new AnimationSequence2D.KeyFrame[3]; 
					finalSays[0] = new AnimationSequence2D.KeyFrame(h,
												0, startX, startY, 1f, 1f); 
					
					
					// In this sequence and the next, the second key frame has time 1000 rather
					// than the 3000 used by the five sequences before them.
					finalSays[1] = new AnimationSequence2D.KeyFrame(h,
												   1000, topLeftX, topLeftY, 1f, 1f); 
					finalSays[2] = new AnimationSequence2D.KeyFrame(null,
												   12000, topLeftX, topLeftY, 1f, 1f); 
					//keeps the while buddy, otherwise it flickers, because no key frame extends past the endtime 
					AnimationSequence2D finalSay = new AnimationSequence2D(this);
					finalSay.m_keyFrame.Add(finalSays[0]);
					finalSay.m_keyFrame.Add(finalSays[1]);
					finalSay.m_keyFrame.Add(finalSays[2]);
				
					 // Last target, 913+20, 155+55 = 933,210, shown with i.
					 topLeftX = topLeftX + 20;
					topLeftY = topLeftY + 55;
					
					 AnimationSequence2D.KeyFrame[] finalWords = new AnimationSequence2D.KeyFrame[3]; 
					finalWords[0] = new AnimationSequence2D.KeyFrame(i,
																0, startX, startY,1f, 1f); 
					finalWords[1] = new AnimationSequence2D.KeyFrame(i,

												   1000, topLeftX, topLeftY, 1f, 1f); 
					finalWords[2] = new AnimationSequence2D.KeyFrame(null,
												   12000, topLeftX, topLeftY, 1f, 1f); 
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D finalWord = new AnimationSequence2D(this);
					finalWord.m_keyFrame.Add(finalWords[0]);
					finalWord.m_keyFrame.Add(finalWords[1]);
					finalWord.m_keyFrame.Add(finalWords[2]);
					// Registration order is bud1 first, then the icon sequences in the order they
					// were built. StartAnimation is called afterwards in that same order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(ru);
					World.theWorld.m_childNode.Add(ruSays);
					World.theWorld.m_childNode.Add(gu);
					World.theWorld.m_childNode.Add(guSays);
					World.theWorld.m_childNode.Add(fin);
					World.theWorld.m_childNode.Add(finalSay);
					
					World.theWorld.m_childNode.Add(finalWord);
					bud1.StartAnimation();
					ru.StartAnimation();
					ruSays.StartAnimation();
					gu.StartAnimation();
					guSays.StartAnimation();
					fin.StartAnimation();
					finalSay.StartAnimation();
					finalWord.StartAnimation();
					break;
				  #endregion Rulers And Guides
				case 102:
				  #region Zoom Features
					// Nine sound keys, all passed in one Sound.say call.
					string[] tempos = { "p03270", "p03500", "p03520", "p03530", "p03540", "p03550", "p03560", "p03570", "p03510" };
					Sound.say(tempos);

					// Same offsets as case 101, so the seven targets are again 688,190 through
					// 933,210. Every timeline here uses 0, 1000 and 7000 instead of ending at
					// 12000.
					topLeftX = topLeftX + 88;
					topLeftY = topLeftY + 40;
					AnimationSequence2D.KeyFrame[] zfSlide = new AnimationSequence2D.KeyFrame[3];
					zfSlide[0] = new AnimationSequence2D.KeyFrame(a,
					0, startX, startY, 1f, 1f);
					zfSlide[1] = new AnimationSequence2D.KeyFrame(a,
					1000, topLeftX, topLeftY, 1f, 1f);
					zfSlide[2] = new AnimationSequence2D.KeyFrame(null,
					7000, topLeftX, topLeftY, 1f, 1f);
					AnimationSequence2D zfSl = new AnimationSequence2D(this);
					zfSl.m_keyFrame.Add(zfSlide[0]);
					zfSl.m_keyFrame.Add(zfSlide[1]);
					zfSl.m_keyFrame.Add(zfSlide[2]);
					zfSl.m_keyFrame.Add(zfSlide[0]);
					zfSl.m_keyFrame.Add(zfSlide[1]);
					zfSl.m_keyFrame.Add(zfSlide[2]);
					// In this case every one of the seven icon sequences, the Says ones included,
					// sends Finished to SoundEffect, so each plays the pop when it finishes.
					zfSl.Finished += new AnimationFinishedEventHandler(this.SoundEffect); // then sound

					// Second target, 708,130, shown with b.
					topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 60;
					AnimationSequence2D.KeyFrame[] zfSlideSays = new AnimationSequence2D.KeyFrame[3];
					zfSlideSays[0] = new AnimationSequence2D.KeyFrame(b,
					0, startX, startY, 1f, 1f);
					zfSlideSays[1] = new AnimationSequence2D.KeyFrame(b,
					1000, topLeftX, topLeftY, 1f, 1f);
					zfSlideSays[2] = new AnimationSequence2D.KeyFrame(null,
					7000, topLeftX, topLeftY, 1f, 1f);
					//keeps the while buddy, otherwise it flickers, because no key frame extends past the endtime 
					AnimationSequence2D zfSlSays = new AnimationSequence2D(this);
					zfSlSays.m_keyFrame.Add(zfSlideSays[0]);
					zfSlSays.m_keyFrame.Add(zfSlideSays[1]);
					zfSlSays.m_keyFrame.Add(zfSlideSays[2]);
					zfSlSays.m_keyFrame.Add(zfSlideSays[0]);
					zfSlSays.m_keyFrame.Add(zfSlideSays[1]);
					zfSlSays.m_keyFrame.Add(zfSlideSays[2]);
					zfSlSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					// Third target, 768,100, shown with f.
					topLeftX = topLeftX + 60;
					topLeftY = topLeftY - 30;

					AnimationSequence2D.KeyFrame[] zfOne = new AnimationSequence2D.KeyFrame[3];
					zfOne[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY, 1f, 1f);

					zfOne[1] = new AnimationSequence2D.KeyFrame(f,
												   1000, topLeftX, topLeftY, 1f, 1f);

					zfOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY, 1f, 1f);
					AnimationSequence2D zfO = new AnimationSequence2D(this);
					zfO.m_keyFrame.Add(zfOne[0]);
					zfO.m_keyFrame.Add(zfOne[1]);
					zfO.m_keyFrame.Add(zfOne[2]);
					zfO.m_keyFrame.Add(zfOne[0]);
					zfO.m_keyFrame.Add(zfOne[1]);
					zfO.m_keyFrame.Add(zfOne[2]);
					zfO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					// Fourth target, 828,80. This step uses e, the TL05 set, which no other case
					// shows.
					topLeftX = topLeftX + 60;
					topLeftY = topLeftY - 20;


					AnimationSequence2D.KeyFrame[] zfOneSays = new AnimationSequence2D.KeyFrame[3];
					zfOneSays[0] = new AnimationSequence2D.KeyFrame(e,
												0, startX, startY, 1f, 1f);


					zfOneSays[1] = new AnimationSequence2D.KeyFrame(e,
												   1000, topLeftX, topLeftY, 1f, 1f);
					zfOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY, 1f, 1f);
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D zfOSays = new AnimationSequence2D(this);
					zfOSays.m_keyFrame.Add(zfOneSays[0]);
					zfOSays.m_keyFrame.Add(zfOneSays[1]);
					zfOSays.m_keyFrame.Add(zfOneSays[2]);
					zfOSays.m_keyFrame.Add(zfOneSays[0]);
					zfOSays.m_keyFrame.Add(zfOneSays[1]);
					zfOSays.m_keyFrame.Add(zfOneSays[2]);
					zfOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);


					// Fifth target, 853,65, shown with c.
					topLeftX = topLeftX + 25;
					topLeftY = topLeftY - 15;

					AnimationSequence2D.KeyFrame[] zfTwo = new AnimationSequence2D.KeyFrame[3];
					zfTwo[0] = new AnimationSequence2D.KeyFrame(c,
												0, startX, startY, 1f, 1f);
					zfTwo[1] = new AnimationSequence2D.KeyFrame(c,
												   1000, topLeftX, topLeftY, 1f, 1f);


					zfTwo[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY, 1f, 1f);
					AnimationSequence2D zfT = new AnimationSequence2D(this);
					zfT.m_keyFrame.Add(zfTwo[0]);
					zfT.m_keyFrame.Add(zfTwo[1]);
					zfT.m_keyFrame.Add(zfTwo[2]);
					zfT.m_keyFrame.Add(zfTwo[0]);
					zfT.m_keyFrame.Add(zfTwo[1]);
					zfT.m_keyFrame.Add(zfTwo[2]);
					zfT.Finished += new AnimationFinishedEventHandler(this.SoundEffect);


					// Sixth target, 913,155, shown with h.
					topLeftX = topLeftX + 60;
					topLeftY = topLeftY + 90;

					AnimationSequence2D.KeyFrame[] zfTwoSays = new AnimationSequence2D.KeyFrame[3];
					zfTwoSays[0] = new AnimationSequence2D.KeyFrame(h,
												0, startX, startY, 1f, 1f);


					zfTwoSays[1] = new AnimationSequence2D.KeyFrame(h,
												   1000, topLeftX, topLeftY, 1f, 1f);
					zfTwoSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY, 1f, 1f);
					//keeps the while buddy, otherwise it flickers, because no key frame extends past the endtime 
					AnimationSequence2D zfTSays = new AnimationSequence2D(this);
					zfTSays.m_keyFrame.Add(zfTwoSays[0]);
					zfTSays.m_keyFrame.Add(zfTwoSays[1]);
					zfTSays.m_keyFrame.Add(zfTwoSays[2]);
					zfTSays.m_keyFrame.Add(zfTwoSays[0]);
					zfTSays.m_keyFrame.Add(zfTwoSays[1]);
					zfTSays.m_keyFrame.Add(zfTwoSays[2]);
					zfTSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					// Last target, 933,210, shown with i.
					topLeftX = topLeftX + 20;
					topLeftY = topLeftY + 55;

					AnimationSequence2D.KeyFrame[] zfThree = new AnimationSequence2D.KeyFrame[3];
					zfThree[0] = new AnimationSequence2D.KeyFrame(i,
																0, startX, startY, 1f, 1f);
					zfThree[1] = new AnimationSequence2D.KeyFrame(i,

												   1000, topLeftX, topLeftY, 1f, 1f);
					zfThree[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY, 1f, 1f);
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D zfThr = new AnimationSequence2D(this);
					zfThr.m_keyFrame.Add(zfThree[0]);
					zfThr.m_keyFrame.Add(zfThree[1]);
					zfThr.m_keyFrame.Add(zfThree[2]);
					zfThr.m_keyFrame.Add(zfThree[0]);
					zfThr.m_keyFrame.Add(zfThree[1]);
					zfThr.m_keyFrame.Add(zfThree[2]);
					zfThr.Finished += new AnimationFinishedEventHandler(this.SoundEffect);



					// bud1 plus the seven icon sequences are registered here, then started in the
					// same order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(zfSl);
					World.theWorld.m_childNode.Add(zfSlSays);
					World.theWorld.m_childNode.Add(zfO);
					World.theWorld.m_childNode.Add(zfOSays);
					World.theWorld.m_childNode.Add(zfT);
					World.theWorld.m_childNode.Add(zfTSays);
					World.theWorld.m_childNode.Add(zfThr);

					bud1.StartAnimation();
					zfSl.StartAnimation();
					zfSlSays.StartAnimation();
					zfO.StartAnimation();
					zfOSays.StartAnimation();
					zfT.StartAnimation();
					zfTSays.StartAnimation();
					zfThr.StartAnimation();
					break;
				  #endregion Zoom Features
				case 103:
				  #region SnapTo
					// Seven sound keys in one call.
					string[] temposST = { "p03270", "p10580", "p10590", "p10600", "p10610", "p10620", "p10630" };
					Sound.say(temposST);
					
					// The first step here is +128 rather than +88, and the second rise is 65
					// rather than 60. The five targets are 728,190, 748,125, 828,105, 845,120 and
					// 905,220.
					topLeftX = topLeftX + 128;
					topLeftY = topLeftY + 40;
					AnimationSequence2D.KeyFrame[] stSlide = new AnimationSequence2D.KeyFrame[3];
					stSlide[0] = new AnimationSequence2D.KeyFrame(a,
					0, startX, startY,1f, 1f);
					stSlide[1] = new AnimationSequence2D.KeyFrame(a, 
					1000, topLeftX, topLeftY, 1f, 1f);
					stSlide[2] = new AnimationSequence2D.KeyFrame(null,
					7000, topLeftX, topLeftY,1f, 1f);
					AnimationSequence2D stSl = new AnimationSequence2D(this); 
					stSl.m_keyFrame.Add(stSlide[0]);
					stSl.m_keyFrame.Add(stSlide[1]);
					stSl.m_keyFrame.Add(stSlide[2]);
					stSl.m_keyFrame.Add(stSlide[0]);
					stSl.m_keyFrame.Add(stSlide[1]);
					stSl.m_keyFrame.Add(stSlide[2]);
					// All five icon sequences in this case pop when they finish.
					stSl.Finished += new AnimationFinishedEventHandler(this.SoundEffect); // then sound

					// Second target, 728+20, 190-65 = 748,125, shown with b.
					topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 65;
					AnimationSequence2D.KeyFrame[] stSlideSays = new AnimationSequence2D.KeyFrame[3];
					stSlideSays[0] = new AnimationSequence2D.KeyFrame(b,
					0, startX, startY,1f, 1f); 
					stSlideSays[1] = new AnimationSequence2D.KeyFrame(b,
					1000, topLeftX, topLeftY,1f, 1f);
					stSlideSays[2] = new AnimationSequence2D.KeyFrame(null,
					7000, topLeftX, topLeftY,1f, 1f);
					//keeps the while buddy, otherwise it flickers, because no key frame extends past the endtime 
					AnimationSequence2D stSlSays = new AnimationSequence2D(this);
					stSlSays.m_keyFrame.Add(stSlideSays[0]);
					stSlSays.m_keyFrame.Add(stSlideSays[1]);
					stSlSays.m_keyFrame.Add(stSlideSays[2]);
					stSlSays.m_keyFrame.Add(stSlideSays[0]);
					stSlSays.m_keyFrame.Add(stSlideSays[1]);
					stSlSays.m_keyFrame.Add(stSlideSays[2]);
					stSlSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 // Third target, 748+80, 125-20 = 828,105, shown with f.
					 topLeftX = topLeftX + 80;
					topLeftY = topLeftY - 20;
					


					
					AnimationSequence2D.KeyFrame[] stOne = new AnimationSequence2D.KeyFrame[3]; 
					stOne[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY,1f, 1f); 
					
					stOne[1] = new AnimationSequence2D.KeyFrame(f,
												   1000, topLeftX, topLeftY,1f, 1f); 
				
					stOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D stO = new AnimationSequence2D(this);
					stO.m_keyFrame.Add(stOne[0]);
					stO.m_keyFrame.Add(stOne[1]);
					stO.m_keyFrame.Add(stOne[2]);
					stO.m_keyFrame.Add(stOne[0]);
					stO.m_keyFrame.Add(stOne[1]);
					stO.m_keyFrame.Add(stOne[2]);
					stO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 // Fourth target, 828+17, 105+15 = 845,120, shown with c.
					 topLeftX = topLeftX + 17;
					topLeftY = topLeftY + 15;
					

					AnimationSequence2D.KeyFrame[] stOneSays = new AnimationSequence2D.KeyFrame[3]; 
					stOneSays[0] = new AnimationSequence2D.KeyFrame(c,
												0, startX, startY, 1f, 1f); 
					
					stOneSays[1] = new AnimationSequence2D.KeyFrame(c,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					stOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D stOSays = new AnimationSequence2D(this);
					stOSays.m_keyFrame.Add(stOneSays[0]);
					stOSays.m_keyFrame.Add(stOneSays[1]);
					stOSays.m_keyFrame.Add(stOneSays[2]);
					stOSays.m_keyFrame.Add(stOneSays[0]);
					stOSays.m_keyFrame.Add(stOneSays[1]);
					stOSays.m_keyFrame.Add(stOneSays[2]);
					stOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					 // Last target, 845+60, 120+100 = 905,220, shown with h.
					 topLeftX = topLeftX + 60;
					topLeftY = topLeftY + 100;

					AnimationSequence2D.KeyFrame[] stTwo = new AnimationSequence2D.KeyFrame[3]; 
					stTwo[0] = new AnimationSequence2D.KeyFrame(h,
												0, startX, startY, 1f, 1f); 
					stTwo[1] = new AnimationSequence2D.KeyFrame(h,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					stTwo[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D stT = new AnimationSequence2D(this);
					stT.m_keyFrame.Add(stTwo[0]);
					stT.m_keyFrame.Add(stTwo[1]);
					stT.m_keyFrame.Add(stTwo[2]);
					stT.m_keyFrame.Add(stTwo[0]);
					stT.m_keyFrame.Add(stTwo[1]);
					stT.m_keyFrame.Add(stTwo[2]);
					stT.Finished += new AnimationFinishedEventHandler(this.SoundEffect);



					// bud1 plus five icon sequences, registered and then started in the same
					// order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(stSl);
					World.theWorld.m_childNode.Add(stSlSays);
					World.theWorld.m_childNode.Add(stO);
					World.theWorld.m_childNode.Add(stOSays);
					World.theWorld.m_childNode.Add(stT);

					bud1.StartAnimation();
					stSl.StartAnimation();
					stSlSays.StartAnimation();
					stO.StartAnimation();
					stOSays.StartAnimation();
					stT.StartAnimation();
					break;
				  #endregion SnapTo
				case 104:
				  #region SpecialCharacters
					// Seven sound keys in one call.
					string[] temposSC = { "p03270", "p04350", "p04360", "p04370", "p04380", "p04390", "p05000"};
					Sound.say(temposSC);
					
					// The first three offsets match case 103, giving 728,190, 748,125 and 828,105.
					// After that come +47,+45 to 875,150 and +24,+60 to 899,210.
					topLeftX = topLeftX + 128;
					topLeftY = topLeftY + 40;
					AnimationSequence2D.KeyFrame[] scSlide = new AnimationSequence2D.KeyFrame[3];
					scSlide[0] = new AnimationSequence2D.KeyFrame(a,
					0, startX, startY,1f, 1f);
					scSlide[1] = new AnimationSequence2D.KeyFrame(a, 
					1000, topLeftX, topLeftY, 1f, 1f);
					scSlide[2] = new AnimationSequence2D.KeyFrame(null,
					7000, topLeftX, topLeftY,1f, 1f);
					AnimationSequence2D scSl = new AnimationSequence2D(this); 
					scSl.m_keyFrame.Add(scSlide[0]);
					scSl.m_keyFrame.Add(scSlide[1]);
					scSl.m_keyFrame.Add(scSlide[2]);
					scSl.m_keyFrame.Add(scSlide[0]);
					scSl.m_keyFrame.Add(scSlide[1]);
					scSl.m_keyFrame.Add(scSlide[2]);
					// All five icon sequences in this case pop when they finish.
					scSl.Finished += new AnimationFinishedEventHandler(this.SoundEffect); // then sound

					// Second target, 748,125, shown with b.
					topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 65;
					AnimationSequence2D.KeyFrame[] scSlideSays = new AnimationSequence2D.KeyFrame[3];
					scSlideSays[0] = new AnimationSequence2D.KeyFrame(b,
					0, startX, startY,1f, 1f); 
					scSlideSays[1] = new AnimationSequence2D.KeyFrame(b,
					1000, topLeftX, topLeftY,1f, 1f);
					scSlideSays[2] = new AnimationSequence2D.KeyFrame(null,
					7000, topLeftX, topLeftY,1f, 1f);
					//keeps the while buddy, otherwise it flickers, because no key frame extends past the endtime 
					AnimationSequence2D scSlSays = new AnimationSequence2D(this);
					scSlSays.m_keyFrame.Add(scSlideSays[0]);
					scSlSays.m_keyFrame.Add(scSlideSays[1]);
					scSlSays.m_keyFrame.Add(scSlideSays[2]);
					scSlSays.m_keyFrame.Add(scSlideSays[0]);
					scSlSays.m_keyFrame.Add(scSlideSays[1]);
					scSlSays.m_keyFrame.Add(scSlideSays[2]);
					scSlSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 // Third target, 828,105, shown with f.
					 topLeftX = topLeftX + 80;
					topLeftY = topLeftY - 20;
					

					AnimationSequence2D.KeyFrame[] scOne = new AnimationSequence2D.KeyFrame[3]; 
					scOne[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY,1f, 1f); 
					scOne[1] = new AnimationSequence2D.KeyFrame(f,
												   1000, topLeftX, topLeftY,1f, 1f); 
					scOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D scO = new AnimationSequence2D(this);
					scO.m_keyFrame.Add(scOne[0]);
					scO.m_keyFrame.Add(scOne[1]);
					scO.m_keyFrame.Add(scOne[2]);
					scO.m_keyFrame.Add(scOne[0]);
					scO.m_keyFrame.Add(scOne[1]);
					scO.m_keyFrame.Add(scOne[2]);
					scO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 // Fourth target, 828+47, 105+45 = 875,150, shown with g.
					 topLeftX = topLeftX + 47;
					topLeftY = topLeftY + 45;
					

					AnimationSequence2D.KeyFrame[] scOneSays = new AnimationSequence2D.KeyFrame[3]; 
					scOneSays[0] = new AnimationSequence2D.KeyFrame(g,
												0, startX, startY, 1f, 1f); 
					scOneSays[1] = new AnimationSequence2D.KeyFrame(g,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					scOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D scOSays = new AnimationSequence2D(this);
					scOSays.m_keyFrame.Add(scOneSays[0]);
					scOSays.m_keyFrame.Add(scOneSays[1]);
					scOSays.m_keyFrame.Add(scOneSays[2]);
					scOSays.m_keyFrame.Add(scOneSays[0]);
					scOSays.m_keyFrame.Add(scOneSays[1]);
					scOSays.m_keyFrame.Add(scOneSays[2]);
					scOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					 // Last target, 875+24, 150+60 = 899,210, shown with i.
					 topLeftX = topLeftX + 24;
					topLeftY = topLeftY + 60;
					

					AnimationSequence2D.KeyFrame[] scTwo = new AnimationSequence2D.KeyFrame[3]; 
					scTwo[0] = new AnimationSequence2D.KeyFrame(i,
												0, startX, startY, 1f, 1f); 
					scTwo[1] = new AnimationSequence2D.KeyFrame(i,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					scTwo[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D scT = new AnimationSequence2D(this);
					scT.m_keyFrame.Add(scTwo[0]);
					scT.m_keyFrame.Add(scTwo[1]);
					scT.m_keyFrame.Add(scTwo[2]);
					scT.m_keyFrame.Add(scTwo[0]);
					scT.m_keyFrame.Add(scTwo[1]);
					scT.m_keyFrame.Add(scTwo[2]);
					scT.Finished += new AnimationFinishedEventHandler(this.SoundEffect);



					// bud1 plus five icon sequences, registered and then started in the same
					// order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(scSl);
					World.theWorld.m_childNode.Add(scSlSays);
					World.theWorld.m_childNode.Add(scO);
					World.theWorld.m_childNode.Add(scOSays);
					World.theWorld.m_childNode.Add(scT);

					bud1.StartAnimation();
					scSl.StartAnimation();
					scSlSays.StartAnimation();
					scO.StartAnimation();
					scOSays.StartAnimation();
					scT.StartAnimation();
					break;
				  #endregion SpecialCharacters
				case 105:
				  #region FlashCards
					// Three sound keys and only two icons. This case has no a/b pair at the start.
					string[] temposFC = { "p05170", "p05180", "p05190" };
					Sound.say(temposFC);
					
					 // First target, 600+170, 150+50 = 770,200, shown with f.
					 topLeftX = topLeftX + 170;
					topLeftY = topLeftY + 50;
					AnimationSequence2D.KeyFrame[] fcOne = new AnimationSequence2D.KeyFrame[3]; 
					fcOne[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY,1f, 1f); 
					fcOne[1] = new AnimationSequence2D.KeyFrame(f,
												   1000, topLeftX, topLeftY,1f, 1f); 
					fcOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					// fcO has no Finished handler, so in this case only fcOSays pops when it ends.
					AnimationSequence2D fcO = new AnimationSequence2D(this);
					fcO.m_keyFrame.Add(fcOne[0]);
					fcO.m_keyFrame.Add(fcOne[1]);
					fcO.m_keyFrame.Add(fcOne[2]);
					
					 // Second target, 770+115, 200+0 = 885,200. The zero y offset keeps both icons
					 // on one row.
					 topLeftX = topLeftX + 115;
					topLeftY = topLeftY + 0;
					AnimationSequence2D.KeyFrame[] fcOneSays = new AnimationSequence2D.KeyFrame[3]; 
					fcOneSays[0] = new AnimationSequence2D.KeyFrame(h,
												0, startX, startY, 1f, 1f); 
					fcOneSays[1] = new AnimationSequence2D.KeyFrame(h,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					fcOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D fcOSays = new AnimationSequence2D(this);
					fcOSays.m_keyFrame.Add(fcOneSays[0]);
					fcOSays.m_keyFrame.Add(fcOneSays[1]);
					fcOSays.m_keyFrame.Add(fcOneSays[2]);
					fcOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);



					// bud1 plus two icon sequences.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(fcO);
					World.theWorld.m_childNode.Add(fcOSays);

					bud1.StartAnimation();
					fcO.StartAnimation();
					fcOSays.StartAnimation();
					break;
				  #endregion FlashCards
				case 106:
				  #region DrawingTools
					// Five sound keys in one call.
					string[] temposDT = { "p06890", "p06900", "p06910", "p06920", "p06930" };
					Sound.say(temposDT);
					
					 // Targets in this case are 750,190, 770,125, 823,120 and 878,215, shown with
					 // a, b, c and g in that order.
					 topLeftX = topLeftX + 150;
					topLeftY = topLeftY + 40;
					AnimationSequence2D.KeyFrame[] dtOne = new AnimationSequence2D.KeyFrame[3]; 
					dtOne[0] = new AnimationSequence2D.KeyFrame(a,
												0, startX, startY,1f, 1f); 
					dtOne[1] = new AnimationSequence2D.KeyFrame(a,
												   1000, topLeftX, topLeftY,1f, 1f); 
					dtOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D dtO = new AnimationSequence2D(this);
					dtO.m_keyFrame.Add(dtOne[0]);
					dtO.m_keyFrame.Add(dtOne[1]);
					dtO.m_keyFrame.Add(dtOne[2]);
					// All four icon sequences in this case pop when they finish.
					dtO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 // Second target, 750+20, 190-65 = 770,125.
					 topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 65;
					AnimationSequence2D.KeyFrame[] dtOneSays = new AnimationSequence2D.KeyFrame[3]; 
					dtOneSays[0] = new AnimationSequence2D.KeyFrame(b,
												0, startX, startY, 1f, 1f); 
					dtOneSays[1] = new AnimationSequence2D.KeyFrame(b,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					dtOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D dtOSays = new AnimationSequence2D(this);
					dtOSays.m_keyFrame.Add(dtOneSays[0]);
					dtOSays.m_keyFrame.Add(dtOneSays[1]);
					dtOSays.m_keyFrame.Add(dtOneSays[2]);
					dtOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect); // then sound

					 // Third target, 770+53, 125-5 = 823,120.
					 topLeftX = topLeftX + 53;
					topLeftY = topLeftY - 5;
					
					 AnimationSequence2D.KeyFrame[] dtTwo = new AnimationSequence2D.KeyFrame[3]; 
					dtTwo[0] = new AnimationSequence2D.KeyFrame(c,
												0, startX, startY,1f, 1f); 
											   
					dtTwo[1] = new AnimationSequence2D.KeyFrame(c,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					dtTwo[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D dtT = new AnimationSequence2D(this);
					dtT.m_keyFrame.Add(dtTwo[0]);
					dtT.m_keyFrame.Add(dtTwo[1]);
					dtT.m_keyFrame.Add(dtTwo[2]);
					dtT.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
				
					 // Last target, 823+55, 120+95 = 878,215.
					 topLeftX = topLeftX + 55;
					topLeftY = topLeftY + 95;
					
					 AnimationSequence2D.KeyFrame[] dtTwoSays = new AnimationSequence2D.KeyFrame[3]; 
					dtTwoSays[0] = new AnimationSequence2D.KeyFrame(g,
												0, startX, startY, 1f, 1f); 
					
					
					dtTwoSays[1] = new AnimationSequence2D.KeyFrame(g,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					dtTwoSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D dtTSays = new AnimationSequence2D(this);
					dtTSays.m_keyFrame.Add(dtTwoSays[0]);
					dtTSays.m_keyFrame.Add(dtTwoSays[1]);
					dtTSays.m_keyFrame.Add(dtTwoSays[2]);
					dtTSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					// bud1 plus four icon sequences, registered and then started in the same
					// order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(dtO);
					World.theWorld.m_childNode.Add(dtOSays);
					World.theWorld.m_childNode.Add(dtT);
					World.theWorld.m_childNode.Add(dtTSays);
					bud1.StartAnimation();
					dtO.StartAnimation();
					dtOSays.StartAnimation();
					dtT.StartAnimation();
					dtTSays.StartAnimation();
					break;
				  #endregion DrawingTools
				case 107:
				  #region Layout
					// Six sound keys in one call.
					string[] temposLO = { "p10720", "p10730", "p10740", "p10750", "p10760", "p10770" };
					Sound.say(temposLO);
					
					// Targets are 728,190, 748,125, 828,105, 875,150 and 878,175. The first four
					// match case 104, and the icon order is a, b, f, g, c.
					topLeftX = topLeftX + 128;
					topLeftY = topLeftY + 40;
					AnimationSequence2D.KeyFrame[] loOne = new AnimationSequence2D.KeyFrame[3]; 
					loOne[0] = new AnimationSequence2D.KeyFrame(a,
												0, startX, startY,1f, 1f); 
					loOne[1] = new AnimationSequence2D.KeyFrame(a,
												   1000, topLeftX, topLeftY,1f, 1f); 
					loOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D loO = new AnimationSequence2D(this);
					loO.m_keyFrame.Add(loOne[0]);
					loO.m_keyFrame.Add(loOne[1]);
					loO.m_keyFrame.Add(loOne[2]);
					// All five icon sequences in this case pop when they finish.
					loO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 65;
					 AnimationSequence2D.KeyFrame[] loOneSays = new AnimationSequence2D.KeyFrame[3]; 
					loOneSays[0] = new AnimationSequence2D.KeyFrame(b,
												0, startX, startY, 1f, 1f); 
					loOneSays[1] = new AnimationSequence2D.KeyFrame(b,
												   1000, topLeftX, topLeftY,1f, 1f); 
			
					loOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D loOSays = new AnimationSequence2D(this);
					loOSays.m_keyFrame.Add(loOneSays[0]);
					loOSays.m_keyFrame.Add(loOneSays[1]);
					loOSays.m_keyFrame.Add(loOneSays[2]);
					loOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 // Third target, 748+80, 125-20 = 828,105, shown with f.
					 topLeftX = topLeftX + 80;
					topLeftY = topLeftY - 20;
					
					 AnimationSequence2D.KeyFrame[] loTwo = new AnimationSequence2D.KeyFrame[3]; 
					loTwo[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY, 1f, 1f); 
					loTwo[1] = new AnimationSequence2D.KeyFrame(f,
												   1000, topLeftX, topLeftY,1f, 1f); 
					loTwo[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D loT = new AnimationSequence2D(this); 
					loT.m_keyFrame.Add(loTwo[0]);
					loT.m_keyFrame.Add(loTwo[1]);
					loT.m_keyFrame.Add(loTwo[2]);
					loT.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
				
					 // Fourth target, 828+47, 105+45 = 875,150, shown with g.
					 topLeftX = topLeftX + 47;
					topLeftY = topLeftY + 45;
					
					AnimationSequence2D.KeyFrame[] loTwoSays = new AnimationSequence2D.KeyFrame[3]; 
					loTwoSays[0] = new AnimationSequence2D.KeyFrame(g,
												0, startX, startY, 1f, 1f); 
					loTwoSays[1] = new AnimationSequence2D.KeyFrame(g,
												   1000, topLeftX, topLeftY,1f, 1f); 
					loTwoSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					//keeps the while buddy, otherwise it flickers, because no key frame extends past the endtime 
					AnimationSequence2D loTSays = new AnimationSequence2D(this);
					loTSays.m_keyFrame.Add(loTwoSays[0]);
					loTSays.m_keyFrame.Add(loTwoSays[1]);
					loTSays.m_keyFrame.Add(loTwoSays[2]);
					loTSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					 // A small +3,+25 step puts the last icon at 878,175, just below the previous
					 // one.
					 topLeftX = topLeftX + 3;
					topLeftY = topLeftY + 25;
					
					AnimationSequence2D.KeyFrame[] loThree = new AnimationSequence2D.KeyFrame[3]; 
					loThree[0] = new AnimationSequence2D.KeyFrame(c,
												0, startX, startY, 1f, 1f); 
					loThree[1] = new AnimationSequence2D.KeyFrame(c,
												   1000, topLeftX, topLeftY, 1f, 1f); 
					loThree[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY, 1f, 1f); 
					//keeps the while buddy, otherwise 
					//it flickers, because no key frame extends past the endtime 
					AnimationSequence2D loThr = new AnimationSequence2D(this); 
					loThr.m_keyFrame.Add(loThree[0]);
					loThr.m_keyFrame.Add(loThree[1]);
					loThr.m_keyFrame.Add(loThree[2]);
					loThr.Finished += new AnimationFinishedEventHandler(this.SoundEffect);



					// bud1 plus five icon sequences, registered and then started in the same
					// order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(loO);
					World.theWorld.m_childNode.Add(loOSays);
					World.theWorld.m_childNode.Add(loT);
					World.theWorld.m_childNode.Add(loTSays);
					World.theWorld.m_childNode.Add(loThr);

					bud1.StartAnimation();
					loO.StartAnimation();
					loOSays.StartAnimation();
					loT.StartAnimation();
					loTSays.StartAnimation();
					loThr.StartAnimation();
					break;
				  #endregion Layout
				case 108:
				  #region Statistics
					// Two sound keys, passed in one call.
					string[] temposSTI = { "p05250", "p05260" };
					Sound.say(temposSTI);
					
					// A single icon at 600+228, 150+40 = 828,190, shown with h.
					topLeftX = topLeftX + 228;
					topLeftY = topLeftY + 40;
					AnimationSequence2D.KeyFrame[] stiOne = new AnimationSequence2D.KeyFrame[3]; 
					stiOne[0] = new AnimationSequence2D.KeyFrame(h,
												0, startX, startY,1f, 1f); 
					stiOne[1] = new AnimationSequence2D.KeyFrame(h,
												   1000, topLeftX, topLeftY,1f, 1f); 
					stiOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D stiO = new AnimationSequence2D(this);
					stiO.m_keyFrame.Add(stiOne[0]);
					stiO.m_keyFrame.Add(stiOne[1]);
					stiO.m_keyFrame.Add(stiOne[2]);
					stiO.m_keyFrame.Add(stiOne[0]);
					stiO.m_keyFrame.Add(stiOne[1]);
					stiO.m_keyFrame.Add(stiOne[2]);
					// stiO pops when it finishes.
					stiO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					// bud1 plus one icon sequence.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(stiO);

					bud1.StartAnimation();
					stiO.StartAnimation();
					break;
				  #endregion Statistics
				case 109:
				  #region ExpandAndCollapse
					// Five sound keys in one call.
					string[] temposEC = { "p07540", "p07550", "p07560", "p07570", "p07580" };
					Sound.say(temposEC);
					
					 // Same offsets as case 106, so the targets are again 750,190, 770,125,
					 // 823,120 and 878,215. The icon order differs, though: a, b, g, c here
					 // against a, b, c, g there.
					 topLeftX = topLeftX + 150;
					topLeftY = topLeftY + 40;
					 AnimationSequence2D.KeyFrame[] ecOne = new AnimationSequence2D.KeyFrame[3]; 
					ecOne[0] = new AnimationSequence2D.KeyFrame(a,
												0, startX, startY,1f, 1f); 
					ecOne[1] = new AnimationSequence2D.KeyFrame(a,
												   1000, topLeftX, topLeftY,1f, 1f); 
					ecOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D ecO = new AnimationSequence2D(this);
					ecO.m_keyFrame.Add(ecOne[0]);
					ecO.m_keyFrame.Add(ecOne[1]);
					ecO.m_keyFrame.Add(ecOne[2]);
					// All four icon sequences in this case pop when they finish.
					ecO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					
					 topLeftX = topLeftX + 20;
					topLeftY = topLeftY - 65;
					 AnimationSequence2D.KeyFrame[] ecOneSays = new AnimationSequence2D.KeyFrame[3]; 
					ecOneSays[0] = new AnimationSequence2D.KeyFrame(b,
												0, startX, startY, 1f, 1f); 
					ecOneSays[1] = new AnimationSequence2D.KeyFrame(b,
												   1000, topLeftX, topLeftY,1f, 1f); 
					ecOneSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D ecOSays = new AnimationSequence2D(this);
					ecOSays.m_keyFrame.Add(ecOneSays[0]);
					ecOSays.m_keyFrame.Add(ecOneSays[1]);
					ecOSays.m_keyFrame.Add(ecOneSays[2]);
					ecOSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					 topLeftX = topLeftX + 53;
					topLeftY = topLeftY - 5;
					 AnimationSequence2D.KeyFrame[] ecTwo = new AnimationSequence2D.KeyFrame[3]; 
					ecTwo[0] = new AnimationSequence2D.KeyFrame(g,
												0, startX, startY, 1f, 1f); 
					ecTwo[1] = new AnimationSequence2D.KeyFrame(g,
												   1000, topLeftX, topLeftY,1f, 1f); 
					ecTwo[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D ecT = new AnimationSequence2D(this);
					ecT.m_keyFrame.Add(ecTwo[0]);
					ecT.m_keyFrame.Add(ecTwo[1]);
					ecT.m_keyFrame.Add(ecTwo[2]);
					ecT.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
				
					 topLeftX = topLeftX + 55;
					topLeftY = topLeftY + 95;
					
					 AnimationSequence2D.KeyFrame[] ecTwoSays = new AnimationSequence2D.KeyFrame[3]; 
					ecTwoSays[0] = new AnimationSequence2D.KeyFrame(c,
												0, startX, startY, 1f, 1f); 
					ecTwoSays[1] = new AnimationSequence2D.KeyFrame(c,
												   1000, topLeftX, topLeftY, 1f, 1f); 
					ecTwoSays[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D ecTSays = new AnimationSequence2D(this);
					ecTSays.m_keyFrame.Add(ecTwoSays[0]);
					ecTSays.m_keyFrame.Add(ecTwoSays[1]);
					ecTSays.m_keyFrame.Add(ecTwoSays[2]);
					ecTSays.Finished += new AnimationFinishedEventHandler(this.SoundEffect);
					// bud1 plus four icon sequences, registered and then started in the same
					// order.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(ecO);
					World.theWorld.m_childNode.Add(ecOSays);
					World.theWorld.m_childNode.Add(ecT);
					World.theWorld.m_childNode.Add(ecTSays);
					bud1.StartAnimation();
					ecO.StartAnimation();
					ecOSays.StartAnimation();
					ecT.StartAnimation();
					ecTSays.StartAnimation();
					break;
				  #endregion ExpandAndCollapse
				// Follows case 108 with f instead of h. It has a single target at 828,190, its
				// three key frames are added once, and there is no region marker.
				case 110:
					string[] temposLS = { "p05100", "p05110" };
					Sound.say(temposLS);
					
					topLeftX = topLeftX + 228;
					topLeftY = topLeftY + 40;
					 AnimationSequence2D.KeyFrame[] lsOne = new AnimationSequence2D.KeyFrame[3]; 
					lsOne[0] = new AnimationSequence2D.KeyFrame(f,
												0, startX, startY,1f, 1f); 
					lsOne[1] = new AnimationSequence2D.KeyFrame(f,
												   1000, topLeftX, topLeftY,1f, 1f); 
					lsOne[2] = new AnimationSequence2D.KeyFrame(null,
												   7000, topLeftX, topLeftY,1f, 1f); 
					AnimationSequence2D lsO = new AnimationSequence2D(this);
					lsO.m_keyFrame.Add(lsOne[0]);
					lsO.m_keyFrame.Add(lsOne[1]);
					lsO.m_keyFrame.Add(lsOne[2]);
					// lsO pops when it finishes.
					lsO.Finished += new AnimationFinishedEventHandler(this.SoundEffect);

					// bud1 plus one icon sequence, after which the switch ends with no default
					// branch.
					World.theWorld.m_childNode.Add(bud1);
					World.theWorld.m_childNode.Add(lsO);

					bud1.StartAnimation();
					lsO.StartAnimation();
					break;
			}
		}
	
		/// <summary>
		/// Draws nothing. What appears on screen comes from the sequences added to
		/// World.theWorld.m_childNode, which are children of the world rather than of this node's
		/// render call.
		/// </summary>
		public override void Render()
		{
		}

		/// <summary>
		/// Releases nothing here. The textures loaded in the constructor are held by the key frames
		/// of the registered sequences, not by fields of this node.
		/// </summary>
		public override void Dispose()
		{
		}

		/// <summary>
		/// Does nothing, so no textures or sequences are rebuilt when Restore is called on this
		/// node.
		/// </summary>
		public override void Restore()
		{
		}
		/// <summary>
		/// Target of the tool sequences' Finished events, attached through
		/// AnimationFinishedEventHandler just as bud1 is attached to
		/// World.theWorld.RemoveAnimation. Each raise plays the pop effect once through Sound.Sfx,
		/// so a case with several handled sequences plays one pop per finishing sequence.
		/// </summary>
		private void SoundEffect(){
			Sound.Sfx("pop");
		}

	}
}
