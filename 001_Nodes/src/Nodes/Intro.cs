/*
 * Sets up and runs an intro made of fifteen AnimationSequence2D objects. The constructor loads
 * TextureImage cells from FilePaths.BaseIntro and lays them out in KeyFrame arrays. It fills one
 * sequence per array, adds every sequence to World.theWorld's child list and starts them, then
 * starts music, a voice line and a looping effect. The node itself draws and frees nothing, so the
 * sequences are held and visited through the world's list, not through this node. The sequence
 * built from kf_playgroundAnimationFrames_02 ends the intro: its Finished event runs
 * World.theWorld.RemoveAnimation and then StartDACS, which clears the world and art layers,
 * creates an arrow cursor and opens the first menu.
 */
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using DACS.Images;
using DACS.Nodes.MenuComponents.Buttons;

namespace DACS.Nodes
{
	/// <summary>
	/// Container for Narrative-less Intro sequence
	/// </summary>
	public class DACSIntroSequence : Node
	{
		/// <summary>
		/// Constructor for an Instance of the narrative-less Intro Sequence for DACS
		/// </summary>
		/// <param name="parentNode"></param>
		public DACSIntroSequence(Node parentNode) : base(parentNode)
		{
			string imgBaseFolder	= FilePaths.BaseIntro + @"/";

			// Create array of KeyFrame objects, one for each frame of animation
			TextureImage[] img_black					= AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM001.png"));
			// Cells passed m_CANVAS_WIDTH and m_CANVAS_HEIGHT use the overload that takes two
			// sizes. Multi-file cells get their paths from FilePaths.buildPaths, in the order the
			// names are written in the array.
			TextureImage[] img_teasers					= AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
															 FilePaths.buildPaths(FilePaths.BaseIntro, new string[] { "A1STFRM003.png", "A1STFRM002.png" }));

			//Playground Animations
			TextureImage[] img_playgroundAnimations_1	= AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_CANVAS_HEIGHT,
															 FilePaths.buildPaths(FilePaths.BaseIntro, new string[] { "A1STFRM008.png", "A1STFRM009.png" }));

			// From here the path-only overload of RetrieveAnimationCells is used, with no canvas
			// size passed. That holds for each single playground image and for the four-file array
			// below, so any size those cells get comes from RetrieveAnimationCells itself.
			TextureImage[] img_playgroundAnimations_2	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM006.png"));
			TextureImage[] img_playgroundAnimations_3	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM012.png"));
			TextureImage[] img_playgroundAnimations_4	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM015.png"));
			TextureImage[] img_playgroundAnimations_5	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM018.png"));
			TextureImage[] img_playgroundAnimations_6	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM021.png"));
			TextureImage[] img_playgroundAnimations_7	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM024.png"));
			TextureImage[] img_playgroundAnimations_8	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM027.png"));
			TextureImage[] img_playgroundAnimations_9	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM030.png"));
			TextureImage[] img_playgroundAnimations_10	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM033.png"));
			TextureImage[] img_playgroundAnimations_11	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM036.png"));
			// This four-cell array is not used by any playground list. It appears only in
			// kf_movieFrames, at its 4000 and 6000 entries, with img_overlayAnimations_1 between
			// them.
			TextureImage[] img_playgroundAnimations_12	= AnimationSequence2D.RetrieveAnimationCells(FilePaths.buildPaths(FilePaths.BaseIntro, new string[] { "A1STFRM037.png", "A1STFRM038.png", "A1STFRM039.png", "A1STFRM040.png" }));

			//Overlay Animation
			TextureImage[] img_overlayAnimations_1		= AnimationSequence2D.RetrieveAnimationCells(FilePaths.buildPaths(FilePaths.BaseIntro, new string[] { "A1STFRM041.png", "A1STFRM042.png" }));

			//Movie
			TextureImage[] img_movie					= AnimationSequence2D.RetrieveAnimationCells(m_CANVAS_WIDTH, m_CANVAS_HEIGHT, FilePaths.getFilePaths(FilePaths.BaseIntro, "A1STFRM046.png"));


			// Build anmation /////////////////////////////////////////////////////////////////////////////////////////////////////
			AnimationSequence2D.KeyFrame[] kf_blackFrames					= {	new AnimationSequence2D.KeyFrame(img_black,                    0,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      7000,  0, 0,	1.0f, 1.0f) };

			// Every teaser entry shares third and fourth arguments (0, -26) and floats of 1.0, so
			// only the second value changes, in steps of 1000 from 0 to 7000. The last entry
			// passes null where the others pass img_teasers.
			AnimationSequence2D.KeyFrame[] kf_teaserFrames					= {	new AnimationSequence2D.KeyFrame(img_teasers,                  0,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_teasers,               1000,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_teasers,               2000,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_teasers,               3000,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_teasers,               4000,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_teasers,               5000,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_teasers,               6000,  0, -26,   1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      7000,  0, -26,   1.0f, 1.0f) };

			// Seven entries, all with img_playgroundAnimations_1 and identical other arguments, at
			// 0 through 6000. Unlike most lists here, this one has no closing null entry.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_01	= {	new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,   0,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,1000,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,2000,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,3000,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,4000,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,5000,  0, 0,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_1,6000,  0, 0,	1.0f, 1.0f) };

			// Starts with a null image at 0 and gives img_movie only at 7000 and 7500. This list
			// is the one given to animation_14, whose Finished event ends the intro. Its last
			// value, 7500, is the largest final value of any list in this constructor; every other
			// list ends at 7000 or below.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_02	= {	new AnimationSequence2D.KeyFrame(null,                         0,  0, 0,	1.0f,	1.0f),
																				new AnimationSequence2D.KeyFrame(img_movie,                 7000,  0, 0,	1.0f,	1.0f), 
			                                                                    new AnimationSequence2D.KeyFrame(img_movie,                 7500,  0, 0,	1.0f,	1.0f) };

			// The third and fourth arguments stay at (0, 232) while the floats go 0.25, 0.5, 1.00
			// and then settle at 0.853 and 0.856, which differ from each other. The image is
			// present from the 0 entry, unlike lists 04 to 12, which open with null.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_03	= {	new AnimationSequence2D.KeyFrame(img_playgroundAnimations_2,   0, 0,			   232, 0.25f, 0.25f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_2, 333, 0,			   232,  0.5f,  0.5f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_2, 666, 0,			   232, 1.00f, 1.00f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_2,1000, 0,			   232, 0.853f, 0.856f),
																				new AnimationSequence2D.KeyFrame(null,                      7000, 0,			   232, 0.853f, 0.856f) };

			// Lists 04 to 12 mostly share one shape: a null entry at 0, three image entries whose
			// floats climb 0.33, 0.66 and 1.0 while the third and fourth values move, and a
			// closing null entry that repeats the last values. Here the values move from (592,
			// 200) to (600, 150) to (730, 86), at 4000, 5000 and 6000.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_04	= {	new AnimationSequence2D.KeyFrame(null,                         0, 592,			226, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_3,4000, 592,			200, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_3,5000,			600, 150,	0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_3,6000,         730,  86,	1.0f, 1.0f),
			                                                                    new AnimationSequence2D.KeyFrame(null,                      7000,         730,  86,	1.0f, 1.0f) };

			// The opening null entry and the 4000 entry share (400, 187), so the third and fourth
			// values first change between the 4000 and 5000 entries, ending at (535, 150).
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_05	= {	new AnimationSequence2D.KeyFrame(null,                         0, 400,			187, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_4,4000, 400,			187, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_4,5000, 500,			180, 0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_4,6000, 535,			150,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      7000, 535,			150,	1.0f, 1.0f) };

			// The image entries come earlier here, at 1000, 3000 and 4000. The list then holds
			// (24, 77) up to the null entry at 7000.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_06	= {	new AnimationSequence2D.KeyFrame(null,                         0, 124,			202, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_5,1000, 124,			202, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_5,3000, 100,			150,	0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_5,4000,  24, 77,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      7000,  24, 77,	1.0f, 1.0f) };

			// Image entries at 4000, 5000 and 6000, moving from (249, 224) through (240, 187) to
			// (232, 107).
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_07	= {	new AnimationSequence2D.KeyFrame(null,                         0, 249,			224, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_6,4000, 249,			224, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_6,5000, 240,			187, 0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_6,6000, 232, 107,		1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      7000, 232, 107,		1.0f, 1.0f) };

			// This list differs from its neighbours in three ways. The opening null entry has
			// floats of 0.0 instead of 1.0. The floats jump from 0.33 straight to 1.0 between 5000
			// and 5700. The closing null entry sits at 6970 rather than 7000.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_08	= {	new AnimationSequence2D.KeyFrame(null,                         0, 403,			210, 0.0f, 0.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_7,5000, 403,			210, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_7,5700,			450, 44,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_7,6000,     450,  44,	1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      6970,     450,  44,	1.0f, 1.0f) };

			// From this list through list 12, the fourth value rises across the image entries
			// (here 264, 300, 445), while lists 04 to 08 lower it. The image entries here are at
			// 3000, 4000 and 5000.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_09	= {	new AnimationSequence2D.KeyFrame(null,                         0, 219,			264, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_8,3000, 219,			264, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_8,4000, 100,			300, 0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_8,5000,  63, 445,		1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,                      7000,  63, 445,		1.0f, 1.0f) };

			// (330, 324) to (310, 400) to (306, 436) across the 4000, 5000 and 6000 entries.
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_10	= {	new AnimationSequence2D.KeyFrame(null,                         0, 330,			324, 1.0f, 1.0f),
                                                                                new AnimationSequence2D.KeyFrame(img_playgroundAnimations_9,4000, 330,			324, 0.33f, 0.33f),
	                                                                            new AnimationSequence2D.KeyFrame(img_playgroundAnimations_9,5000, 310,			400, 0.66f, 0.66f),
		                                                                        new AnimationSequence2D.KeyFrame(img_playgroundAnimations_9,6000, 306,			436,	1.0f, 1.0f),
			                                                                    new AnimationSequence2D.KeyFrame(null,                      7000, 306,			436,	1.0f, 1.0f) };

			// The first image entry is at 3500, followed by 5000 and 6000, moving from (430, 324)
			// to (518, 444).
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_11	= {	new AnimationSequence2D.KeyFrame(null,                         0, 430,			324, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_10,3500, 430,			324, 0.33f, 0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_10,5000,			490, 380, 0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_10,6000,  518, 444,1.0f,1.0f),
			                                                                    new AnimationSequence2D.KeyFrame(null,                      7000,  518, 444,1.0f,1.0f) };

			// Image entries at 1000, 3000 and 4000, the same timing as list 06, ending at (712,
			// 434).
			AnimationSequence2D.KeyFrame[] kf_playgroundAnimationFrames_12	= {	new AnimationSequence2D.KeyFrame(null,                         0,582,			245,1.0f,		1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_11,1000,582,			245,0.33f,0.33f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_11,3000, 600,			350, 0.66f, 0.66f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_11,4000,712, 434,		1.0f, 1.0f),
			                                                                    new AnimationSequence2D.KeyFrame(null,                      7000, 712, 434,		1.0f, 1.0f) };

			// Six entries that switch image sets: null at 0, img_playgroundAnimations_12 at 4000,
			// img_overlayAnimations_1 at 5000 and 5500, img_playgroundAnimations_12 again at 6000,
			// then null at 7000. The third argument is -128, then m_HALF_CANVAS_HEIGHT for three
			// entries, then m_CANVAS_WIDTH. The fourth stays at 480 throughout.
			AnimationSequence2D.KeyFrame[] kf_movieFrames					= {	new AnimationSequence2D.KeyFrame(null,					   0,			-128, 480, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_12,4000,	-128, 480, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_overlayAnimations_1,  5000,m_HALF_CANVAS_HEIGHT, 480, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_overlayAnimations_1,  5500,m_HALF_CANVAS_HEIGHT, 480, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(img_playgroundAnimations_12,6000,	m_HALF_CANVAS_HEIGHT, 480, 1.0f, 1.0f),
																				new AnimationSequence2D.KeyFrame(null,					   7000,m_CANVAS_WIDTH,	 480, 1.0f, 1.0f) };


			//animation creation and addtion to world
			AnimationSequence2D black		= new AnimationSequence2D(this);
			// The two entries are an image at 0 and null at 7000. This is the only sequence in
			// this constructor that sets m_loopContinually; the others leave it as
			// AnimationSequence2D sets it.
			black.m_keyFrame.Add(kf_blackFrames[0]);
			black.m_keyFrame.Add(kf_blackFrames[1]);
			black.m_loopContinually			= true;

			AnimationSequence2D teasers		= new AnimationSequence2D(this);
			// Entries go into m_keyFrame in array order, which keeps the second values ascending
			// within each sequence (0, 1000, ... 7000).
			teasers.m_keyFrame.Add(kf_teaserFrames[0]);
			teasers.m_keyFrame.Add(kf_teaserFrames[1]);
			teasers.m_keyFrame.Add(kf_teaserFrames[2]);
			teasers.m_keyFrame.Add(kf_teaserFrames[3]);
			teasers.m_keyFrame.Add(kf_teaserFrames[4]);
			teasers.m_keyFrame.Add(kf_teaserFrames[5]);
			teasers.m_keyFrame.Add(kf_teaserFrames[6]);
			teasers.m_keyFrame.Add(kf_teaserFrames[7]);


			// Sequence names do not follow list numbers. animation_1 takes list 01 and animation_4
			// takes list 03. animation_5 to animation_13 take lists 04 to 12, animation_2 takes
			// kf_movieFrames and animation_14 takes list 02. There is no animation_3.
			AnimationSequence2D animation_1		= new AnimationSequence2D(this);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[0]);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[1]);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[2]);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[3]);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[4]);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[5]);
			animation_1.m_keyFrame.Add(kf_playgroundAnimationFrames_01[6]);

			AnimationSequence2D animation_4		= new AnimationSequence2D(this);
			animation_4.m_keyFrame.Add(kf_playgroundAnimationFrames_03[0]);
			animation_4.m_keyFrame.Add(kf_playgroundAnimationFrames_03[1]);
			animation_4.m_keyFrame.Add(kf_playgroundAnimationFrames_03[2]);
			animation_4.m_keyFrame.Add(kf_playgroundAnimationFrames_03[3]);
			animation_4.m_keyFrame.Add(kf_playgroundAnimationFrames_03[4]);

			AnimationSequence2D animation_5		= new AnimationSequence2D(this);
			animation_5.m_keyFrame.Add(kf_playgroundAnimationFrames_04[0]);
			animation_5.m_keyFrame.Add(kf_playgroundAnimationFrames_04[1]);
			animation_5.m_keyFrame.Add(kf_playgroundAnimationFrames_04[2]);
			animation_5.m_keyFrame.Add(kf_playgroundAnimationFrames_04[3]);
			animation_5.m_keyFrame.Add(kf_playgroundAnimationFrames_04[4]);

			AnimationSequence2D animation_6		= new AnimationSequence2D(this);
			animation_6.m_keyFrame.Add(kf_playgroundAnimationFrames_05[0]);
			animation_6.m_keyFrame.Add(kf_playgroundAnimationFrames_05[1]);
			animation_6.m_keyFrame.Add(kf_playgroundAnimationFrames_05[2]);
			animation_6.m_keyFrame.Add(kf_playgroundAnimationFrames_05[3]);
			animation_6.m_keyFrame.Add(kf_playgroundAnimationFrames_05[4]);

			AnimationSequence2D animation_7		= new AnimationSequence2D(this);
			animation_7.m_keyFrame.Add(kf_playgroundAnimationFrames_06[0]);
			animation_7.m_keyFrame.Add(kf_playgroundAnimationFrames_06[1]);
			animation_7.m_keyFrame.Add(kf_playgroundAnimationFrames_06[2]);
			animation_7.m_keyFrame.Add(kf_playgroundAnimationFrames_06[3]);
			animation_7.m_keyFrame.Add(kf_playgroundAnimationFrames_06[4]);

			AnimationSequence2D animation_8		= new AnimationSequence2D(this);
			animation_8.m_keyFrame.Add(kf_playgroundAnimationFrames_07[0]);
			animation_8.m_keyFrame.Add(kf_playgroundAnimationFrames_07[1]);
			animation_8.m_keyFrame.Add(kf_playgroundAnimationFrames_07[2]);
			animation_8.m_keyFrame.Add(kf_playgroundAnimationFrames_07[3]);
			animation_8.m_keyFrame.Add(kf_playgroundAnimationFrames_07[4]);

			AnimationSequence2D animation_9		= new AnimationSequence2D(this);
			animation_9.m_keyFrame.Add(kf_playgroundAnimationFrames_08[0]);
			animation_9.m_keyFrame.Add(kf_playgroundAnimationFrames_08[1]);
			animation_9.m_keyFrame.Add(kf_playgroundAnimationFrames_08[2]);
			animation_9.m_keyFrame.Add(kf_playgroundAnimationFrames_08[3]);
			animation_9.m_keyFrame.Add(kf_playgroundAnimationFrames_08[4]);

			AnimationSequence2D animation_10	= new AnimationSequence2D(this);
			animation_10.m_keyFrame.Add(kf_playgroundAnimationFrames_09[0]);
			animation_10.m_keyFrame.Add(kf_playgroundAnimationFrames_09[1]);
			animation_10.m_keyFrame.Add(kf_playgroundAnimationFrames_09[2]);
			animation_10.m_keyFrame.Add(kf_playgroundAnimationFrames_09[3]);
			animation_10.m_keyFrame.Add(kf_playgroundAnimationFrames_09[4]);

			AnimationSequence2D animation_11	= new AnimationSequence2D(this);
			animation_11.m_keyFrame.Add(kf_playgroundAnimationFrames_10[0]);
			animation_11.m_keyFrame.Add(kf_playgroundAnimationFrames_10[1]);
			animation_11.m_keyFrame.Add(kf_playgroundAnimationFrames_10[2]);
			animation_11.m_keyFrame.Add(kf_playgroundAnimationFrames_10[3]);
			animation_11.m_keyFrame.Add(kf_playgroundAnimationFrames_10[4]);

			AnimationSequence2D animation_12	= new AnimationSequence2D(this);
			animation_12.m_keyFrame.Add(kf_playgroundAnimationFrames_11[0]);
			animation_12.m_keyFrame.Add(kf_playgroundAnimationFrames_11[1]);
			animation_12.m_keyFrame.Add(kf_playgroundAnimationFrames_11[2]);
			animation_12.m_keyFrame.Add(kf_playgroundAnimationFrames_11[3]);
			animation_12.m_keyFrame.Add(kf_playgroundAnimationFrames_11[4]);

			AnimationSequence2D animation_13	= new AnimationSequence2D(this);
			animation_13.m_keyFrame.Add(kf_playgroundAnimationFrames_12[0]);
			animation_13.m_keyFrame.Add(kf_playgroundAnimationFrames_12[1]);
			animation_13.m_keyFrame.Add(kf_playgroundAnimationFrames_12[2]);
			animation_13.m_keyFrame.Add(kf_playgroundAnimationFrames_12[3]);
			animation_13.m_keyFrame.Add(kf_playgroundAnimationFrames_12[4]);
			
			// Finished handlers run in the order they are attached, so RemoveAnimation runs before
			// StartDACS. StartDACS is private and is referenced only here, so the switch to the
			// menus depends on this sequence finishing.
			AnimationSequence2D animation_14	= new AnimationSequence2D(this);
			animation_14.m_keyFrame.Add(kf_playgroundAnimationFrames_02[0]);
			animation_14.m_keyFrame.Add(kf_playgroundAnimationFrames_02[1]);
			animation_14.m_keyFrame.Add(kf_playgroundAnimationFrames_02[2]);
			animation_14.Finished += new AnimationFinishedEventHandler(World.theWorld.RemoveAnimation);
			animation_14.Finished += new AnimationFinishedEventHandler(this.StartDACS);

			AnimationSequence2D animation_2		= new AnimationSequence2D(this);
			animation_2.m_keyFrame.Add(kf_movieFrames[0]);
			animation_2.m_keyFrame.Add(kf_movieFrames[1]);
			animation_2.m_keyFrame.Add(kf_movieFrames[2]);
			animation_2.m_keyFrame.Add(kf_movieFrames[3]);
			animation_2.m_keyFrame.Add(kf_movieFrames[4]);
			animation_2.m_keyFrame.Add(kf_movieFrames[5]);
	
			// The sequences go into the world's child list, not into this node, which is a Node
			// and not a Container. animation_4 is added after animation_13, and animation_2 and
			// animation_14 come last. Any pass over m_childNode in index order, as
			// Container.RenderChildNodes makes, visits them in this order.
			World.theWorld.m_childNode.Add(black);
			World.theWorld.m_childNode.Add(teasers);
			World.theWorld.m_childNode.Add(animation_1);
			World.theWorld.m_childNode.Add(animation_5);
			World.theWorld.m_childNode.Add(animation_6);
			World.theWorld.m_childNode.Add(animation_7);
			World.theWorld.m_childNode.Add(animation_8);
			World.theWorld.m_childNode.Add(animation_9);
			World.theWorld.m_childNode.Add(animation_10);
			World.theWorld.m_childNode.Add(animation_11);
			World.theWorld.m_childNode.Add(animation_12);
			World.theWorld.m_childNode.Add(animation_13);
			World.theWorld.m_childNode.Add(animation_4);
			World.theWorld.m_childNode.Add(animation_2);
			World.theWorld.m_childNode.Add(animation_14);

			//throw animations in queue	
			black.StartAnimation();
			// Each StartAnimation call follows the same order as the adds, and none runs until all
			// fifteen sequences are in the list.
			teasers.StartAnimation();
			animation_1.StartAnimation();
			animation_5.StartAnimation();
			animation_6.StartAnimation();
			animation_7.StartAnimation();
			animation_8.StartAnimation();
			animation_9.StartAnimation();
			animation_10.StartAnimation();
			animation_11.StartAnimation();
			animation_12.StartAnimation();
			animation_13.StartAnimation();
			animation_4.StartAnimation();
			animation_2.StartAnimation();
			animation_14.StartAnimation();

			//start intro music & sounds
			Sound.playMusic("POWERON");
			// The voice line starts right after the music, and the scooter effect loop starts
			// last. Nothing in this class stops these sounds, and StartDACS makes no Sound call.
			Sound.say("p00010");
			Sound.SfxLoop("BUDDY_SCOOTER");
		}
	
		/// <summary>
		/// These overrides are empty. The sequences and their textures are held by World.theWorld's
		/// list, and this node keeps no field that refers to them.
		/// </summary>
		public override void Render() {}
		public override void Dispose() {}
		public override void Restore() {}

		/// <summary>
		/// Runs from animation_14's Finished event, after RemoveAnimation. The world and the art
		/// layers are cleared before the cursor and menu are created. The new Cursor gets this node
		/// as parent and the texture name at m_ARROW_INDEX in Node.m_cursorTextureFileName; the
		/// object it returns is not kept here.
		/// </summary>
		private void StartDACS()
		{
			World.theWorld.Clear();
			Node.ClearAllArtLayers();
			new Cursor(this, Node.m_cursorTextureFileName[m_ARROW_INDEX]);

			// String == compares by value, so only a stored "1" takes this branch. A null result
			// would make the comparison false without throwing and fall through to the accessory
			// check.
			if (PersistentData.getValueOf("Installation") == "1")
			{
				// New password for first install
				World.theWorld.StartPasswordCreateMenu();
				// The flag is written only after StartPasswordCreateMenu returns, so if that call
				// throws, "1" stays stored and the password branch is chosen again on the next
				// call.
				PersistentData.setValueOf("Installation", "0");
			}
			else if (Node.m_numAccessories == 1)
			{
				// With exactly one accessory the choice menu is skipped: m_AcsActive is set to
				// AcsID.AcsBase before the project studio menu opens.
				Node.m_AcsActive = AcsID.AcsBase;
				World.theWorld.StartProjectStudioMenu();
			}
			else
			{
				// Zero accessories, or two or more, land here.
				World.theWorld.StartGlobalChoiceMenu();
			}
		}
	}
}
