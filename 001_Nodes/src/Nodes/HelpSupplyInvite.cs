/*
 * Shows which supplies a request needs as timed 2D animations, picking art for whichever buddy
 * type is active. The constructor turns an animation code into a list of supply icon cell arrays,
 * and an unknown code yields null so nothing is shown. A non-empty list starts a bubble sequence
 * and then a ring of icon sequences around a point that the bubble step writes into the shared
 * centreX and centreY fields, so the bubble must start first. An empty list starts a looping
 * bubble that switches between two images instead. Each sequence created is added to the world's
 * child list and started there, while this node's own Render, Dispose and Restore do nothing.
 */
using System;
using System.Collections;
using DACS.Images;

namespace DACS.Nodes
{
    //Plays 2 animations. First the Supply Buddy Simple Bubble is played. This bubble has different information
    //in it depending on the provided supply animation value. Then the Individual supply bubbles are played on top.
    public class HelpSupplyInvite : Node
    {
        //Controls the timing of the various animation parts
        private const int BUBBLE_START_TIME = 0;
        /// <summary>
        /// The bubble's cells switch from activate to energised at 2000, from energised to collapse
        /// at 12000, and are cleared at 12750, so the collapse cells get 750 time units. The supply
        /// icons reuse the create and hold times, so they are visible only from the end of
        /// activation to the start of collapse.
        /// </summary>
        private const int BUBBLE_CREATE_TIME = 2000;
        /// <summary>
        /// The no-supplies sequence also uses this value, minus 7000, as the time its last key
        /// frame clears the bubble.
        /// </summary>
        private const int BUBBLE_HOLD_TIME = 12000;
        private const int BUBBLE_COLLAPSE_TIME = 12750;

        /// <summary>
        /// Distance of each supply icon from the bubble centre when two or more icons are shown; a
        /// single icon is not offset.
        /// </summary>
        private const int SUPPLY_RADIUS = 50;
        /// <summary>
        /// Holds the buddy's offset inside the bubble art until StartSupplyBubbleAnim converts it
        /// to an absolute point; StartSupplyCircleAnim reads only the converted value.
        /// </summary>
        private float centreX;  //stores the center X co-ordinate of the animation.
        private float centreY;  //stores the center Y co-ordinate of the animation.
        /// <summary>
        /// Screen position where the bubble and the no-supplies sequences are placed; it is also
        /// the base that the centre offsets are added to.
        /// </summary>
        private float topLeftX = 141;
        private float topLeftY = 250;
        /// <summary>
        /// Animation code passed to the constructor; it is read once, to choose the supply list.
        /// </summary>
        private int m_animationID;

        //The render priority used for the supplies
        private const Int32 RENDER_PRIORITY = 4;

        /// <summary>
        /// All the work happens here: the chosen sequences are created, added to the world and
        /// started before the constructor returns.
        /// </summary>
        public HelpSupplyInvite(Node parentNode, int animation)
            : base(parentNode)
        {
            //store code
            m_animationID = animation;

            //Get the supplies that we need
            IList neededSupplies = GetNeededSupplies(this.m_animationID);

            // A null list means GetNeededSupplies did not recognise the code, so no animation
            // starts and the world's child list is not re-sorted.
            if (neededSupplies != null)
            {
                //If ok, go ahead
                if (neededSupplies.Count > 0)
                {
                    // The bubble must start before the icons because it sets centreX and centreY,
                    // which every icon position is computed from. In reverse order the icons would
                    // be laid out around 0,0, the fields' default values.
                    StartSupplyBubbleAnim();
                    StartSupplyCircleAnim(neededSupplies);
                }
                else
                {
                    // Code -1 gives an empty list and lands here.
                    StartNoSuppliesAnim();
                }

                //Reorder the world render list for new animation
                World.theWorld.m_childNode.Sort();
            }
        }

        //Gets the supplies needed for the animation, stored in an ArrayList
        private IList GetNeededSupplies(Int32 supplyCode)
        {
            //Create the list to return
            IList supplyCells = new ArrayList();

            //Folder holding the supply icons
            String supplyPath = FilePaths.BaseBuddyAnimation + "/A1BA07/Supply_icons";

            //Retrive all the bubble cells
            TextureImage[] a1BA07tl12 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL12.png"));
            // All eleven icon sets are loaded on each call, including for code -1 and for unknown
            // codes, before the switch picks any of them.
            TextureImage[] a1BA07tl13 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL13.png"));
            TextureImage[] a1BA07tl14 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL14.png"));
            TextureImage[] a1BA07tl15 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL15.png"));
            TextureImage[] a1BA07tl16 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL16.png"));
            TextureImage[] a1BA07tl17 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL17.png"));
            TextureImage[] a1BA07tl18 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL18.png"));
            TextureImage[] a1BA07tl19 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL19.png"));
            TextureImage[] a1BA07tl20 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL20.png"));
            TextureImage[] a1BA07tl21 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL21.png"));
            TextureImage[] a1BA07tl22 = AnimationSequence2D.RetrieveAnimationCells(FilePaths.getFilePaths(supplyPath, "A1BA07TL22.png"));

            //Now figure out which supply graphics we need
            switch (supplyCode)
            {
                // Leaves the list empty but non-null, which the constructor treats as the
                // no-supplies case.
                case -1://No supplies needed
                    break;

                // Each case adds icon sets in a fixed order: the first goes at angle zero on the
                // ring and each next one a fixed step further round, so reordering a case moves
                // the icons. The same set can appear in several cases, and a case with one entry
                // puts its icon on the centre.
                case 201:
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl14);
                    break;

                case 202:
                    supplyCells.Add(a1BA07tl15);
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl14);
                    break;

                case 203:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl14);
                    break;

                case 204:
                    supplyCells.Add(a1BA07tl17);
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl14);
                    break;

                case 205:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl14);
                    supplyCells.Add(a1BA07tl18);
                    supplyCells.Add(a1BA07tl20);
                    break;

                case 206:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl14);
                    break;

                case 207:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl18);
                    supplyCells.Add(a1BA07tl19);
                    supplyCells.Add(a1BA07tl13);
                    break;

                case 208:
                    supplyCells.Add(a1BA07tl12);
                    break;

                case 209:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl16);
                    break;

                case 210:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    break;

                case 211:
                    supplyCells.Add(a1BA07tl19);
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl21);
                    supplyCells.Add(a1BA07tl14);
                    break;

                case 212:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl21);
                    break;

                case 213:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl19);
                    supplyCells.Add(a1BA07tl21);
                    break;

                case 214:
                    supplyCells.Add(a1BA07tl12);
                    supplyCells.Add(a1BA07tl13);
                    supplyCells.Add(a1BA07tl22);
                    break;

                // Returning null instead of an empty list is what lets the constructor tell an
                // unknown code apart from code -1.
                default:
                    //Unknown code, nothing to show
                    return null;
            }
            // The list holds TextureImage arrays, which StartSupplyCircleAnim relies on when it
            // casts each element in its foreach.
            return supplyCells;
        }

        //Slide in the main bubble to the screen, then draw the appropriate supplies on top
        private void StartSupplyBubbleAnim()
        {
            //Create empty lists
            IList activateCells = new ArrayList();
            IList energisedCells = new ArrayList();
            // Each list holds file paths that are turned into cell arrays per buddy below.
            IList collapseCells = new ArrayList();

            //Prepare list of cells
            TextureImage[] activateAnimation = null;
            TextureImage[] energisedAnimation = null;
            TextureImage[] collapseAnimation = null;

            // Set in every case of the switch below and used only to build file paths.
            String animationPath;  //stores the Animation Path of the BuddyType selected.

            //Set up the values for our particular Buddy
            switch (Node.m_AcsActive)
            {
                //Base
                case Node.AcsID.AcsBase:
                    // Each buddy case loads its own activate, energised and collapse cells and
                    // sets its centre offset within the bubble art. For Base, Talrefen and
                    // Pritevio the collapse cells are the activate frames in reverse, leaving out
                    // the last activate frame, which is the one held as the energised cell.
                    animationPath = FilePaths.BaseBuddyAnimation + "/A1BA07/";
                    activateCells.Add(animationPath + "A1BA07F001.png");
                    activateCells.Add(animationPath + "A1BA07F007.png");
                    activateCells.Add(animationPath + "A1BA07F008.png");
                    activateCells.Add(animationPath + "A1BA07F010.png");
                    activateCells.Add(animationPath + "A1BA07F012.png");
                    activateCells.Add(animationPath + "A1BA07F014.png");
                    // The second argument differs between buddies and sequences: Base uses 256 for
                    // all three, while Ralvovik uses 412 for its energised cells and Dino uses 412
                    // for all of its sequences.
                    activateAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, activateCells);

                    energisedCells.Add(animationPath + "A1BA07F014.png");
                    energisedAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, energisedCells);

                    collapseCells.Add(animationPath + "A1BA07F012.png");
                    collapseCells.Add(animationPath + "A1BA07F010.png");
                    collapseCells.Add(animationPath + "A1BA07F008.png");
                    collapseCells.Add(animationPath + "A1BA07F007.png");
                    collapseCells.Add(animationPath + "A1BA07F001.png");
                    collapseAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, collapseCells);

                    // These offsets are relative to topLeftX and topLeftY and are converted to an
                    // absolute point after the switch.
                    centreX = 222;
                    centreY = 67;
                    break;

                //Ralvovik
                case Node.AcsID.AcsRalvovik:
                    // Unlike Base, Ralvovik collapses through its own frames 006 to 008 instead of
                    // replaying its activate frames backwards.
                    animationPath = FilePaths.RalvovikBuddyAnimation + "/A2BA07/";
                    activateCells.Add(animationPath + "A2BA07F001.png");
                    activateCells.Add(animationPath + "A2BA07F002.png");
                    activateCells.Add(animationPath + "A2BA07F003.png");
                    activateCells.Add(animationPath + "A2BA07F004.png");
                    activateCells.Add(animationPath + "A2BA07F005.png");
                    activateAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, activateCells);

                    energisedCells.Add(animationPath + "A2BA07F005.png");
                    energisedAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 412, energisedCells);

                    collapseCells.Add(animationPath + "A2BA07F006.png");
                    collapseCells.Add(animationPath + "A2BA07F007.png");
                    collapseCells.Add(animationPath + "A2BA07F008.png");
                    collapseAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, collapseCells);

                    centreX = 255;
                    centreY = 117;
                    break;

                //Talrefen
                case Node.AcsID.AcsTalrefen:
                    // Talrefen follows the same pattern as Base, with five activate frames and
                    // four reversed collapse frames.
                    animationPath = FilePaths.TalrefenBuddyAnimation + "/A5BA07/";
                    activateCells.Add(animationPath + "A5BA07F001.png");
                    activateCells.Add(animationPath + "A5BA07F002.png");
                    activateCells.Add(animationPath + "A5BA07F003.png");
                    activateCells.Add(animationPath + "A5BA07F004.png");
                    activateCells.Add(animationPath + "A5BA07F005.png");
                    activateAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, activateCells);

                    energisedCells.Add(animationPath + "A5BA07F005.png");
                    energisedAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, energisedCells);

                    collapseCells.Add(animationPath + "A5BA07F004.png");
                    collapseCells.Add(animationPath + "A5BA07F003.png");
                    collapseCells.Add(animationPath + "A5BA07F002.png");
                    collapseCells.Add(animationPath + "A5BA07F001.png");
                    collapseAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, collapseCells);

                    centreX = 256;
                    centreY = 66;
                    break;

                //Dino
                case Node.AcsID.AcsDino:
                    // Dino also collapses through its own frames 005 to 008 rather than reversing
                    // the activate frames.
                    animationPath = FilePaths.DinoBuddyAnimation + "/A3BA07/";
                    activateCells.Add(animationPath + "A3BA07F001.png");
                    activateCells.Add(animationPath + "A3BA07F002.png");
                    activateCells.Add(animationPath + "A3BA07F003.png");
                    activateCells.Add(animationPath + "A3BA07F004.png");
                    activateAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 412, activateCells);

                    energisedCells.Add(animationPath + "A3BA07F004.png");
                    energisedAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 412, energisedCells);

                    collapseCells.Add(animationPath + "A3BA07F005.png");
                    collapseCells.Add(animationPath + "A3BA07F006.png");
                    collapseCells.Add(animationPath + "A3BA07F007.png");
                    collapseCells.Add(animationPath + "A3BA07F008.png");
                    collapseAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 412, collapseCells);

                    centreX = 253;
                    centreY = 127;
                    break;

                //Pritevio
                case Node.AcsID.AcsPritevio:
                    // Pritevio uses four activate frames and the first three in reverse for its
                    // collapse.
                    animationPath = FilePaths.PritevioBuddyAnimation + "/A4BA07/";
                    activateCells.Add(animationPath + "A4BA07F001.png");
                    activateCells.Add(animationPath + "A4BA07F002.png");
                    activateCells.Add(animationPath + "A4BA07F003.png");
                    activateCells.Add(animationPath + "A4BA07F004.png");
                    activateAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, activateCells);

                    energisedCells.Add(animationPath + "A4BA07F004.png");
                    energisedAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, energisedCells);

                    collapseCells.Add(animationPath + "A4BA07F003.png");
                    collapseCells.Add(animationPath + "A4BA07F002.png");
                    collapseCells.Add(animationPath + "A4BA07F001.png");
                    collapseAnimation = AnimationSequence2D.RetrieveAnimationCells(m_HALF_CANVAS_WIDTH, 256, collapseCells);

                    centreX = 219;
                    centreY = 66;
                    break;
            }

            //This puts the centre of the animation rather than the topleft							
            centreX = topLeftX + centreX - 64;
            // Together with the line above, this adds the buddy's offset to the top-left position
            // and subtracts 64 on each axis. For Base: 141 + 222 - 64 = 299 and 250 + 67 - 64 =
            // 253. If the active buddy type matches no case, the switch leaves all three cell
            // arrays null and the offsets at 0, giving 77 and 186.
            centreY = topLeftY + centreY - 64;

            //Create key frames
            AnimationSequence2D.KeyFrame[] keyFrames =
                new AnimationSequence2D.KeyFrame[5];
            
            //Starts off blank, but will appear quickly
            keyFrames[0] = new AnimationSequence2D.KeyFrame(null,
                BUBBLE_START_TIME, topLeftX, topLeftY, 1.0F, 1.0F);
            //Invisible as held by the keyframe above so we must specify this cell explicitly
            keyFrames[1] = new AnimationSequence2D.KeyFrame(activateAnimation,
                BUBBLE_START_TIME, topLeftX, topLeftY, 1.0F, 1.0F);
            //Expanding
            keyFrames[2] = new AnimationSequence2D.KeyFrame(energisedAnimation,
                BUBBLE_CREATE_TIME, topLeftX, topLeftY, 1.0F, 1.0F);
            //Hold
            keyFrames[3] = new AnimationSequence2D.KeyFrame(collapseAnimation,
                BUBBLE_HOLD_TIME, topLeftX, topLeftY, 1.0F, 1.0F);

            //Done!  Now to collapse and go away
            keyFrames[4] = new AnimationSequence2D.KeyFrame(null,
                BUBBLE_COLLAPSE_TIME, topLeftX, topLeftY, 1.0F, 1.0F);

            //Create 2D animation Super Cool Style
            AnimationSequence2D thoughtBubbleTransition =
				new AnimationSequence2D(this);

            // Frames are added starting from index 1, so the sequence shows the activate cells
            // from time 0, the single energised cell from 2000, the collapse cells from 12000, and
            // no cells from 12750.
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[1]);
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[2]);
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[3]);
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[4]);
            // Supply icons use this value plus one, one step above the bubble.
            thoughtBubbleTransition.m_renderPriority = RENDER_PRIORITY;

            //Set us up so we get called when it's all over			
            thoughtBubbleTransition.Finished += World.theWorld.RemoveAnimation;
			// The Finished handler has the world remove this sequence once it ends.
			World.theWorld.m_childNode.Add(thoughtBubbleTransition);
			// Started only after it is in the world's child list; the constructor sorts that list
			// once every sequence has been added.
			thoughtBubbleTransition.StartAnimation();
        }

        //Rotate a bunch of bubbles on the main bubble
        private void StartSupplyCircleAnim(IList supplyCells)
        {
            //To get the angles
            double angle = 0;
            // Spaces the icons evenly round a full circle. Four icons give a step of π/2, so their
            // offsets from the centre are (+50, 0), (0, +50), (-50, 0) and (0, -50). The
            // constructor calls this only with a non-empty list, so the count is not zero here.
            double angleStep = (Math.PI * 2.0) / supplyCells.Count;

            float x;  //stores the x co-ordinates.
            float y;  //stores the y co-ordinates.

            //Cycle through all the images
            foreach (TextureImage[] supplyCell in supplyCells)
            {
                //Get the position for the point
                if (supplyCells.Count == 1)
                {
                    // A single icon sits on the centre itself; the ring formula at angle zero
                    // would otherwise shift it by +50 in x.
                    x = centreX;
                    y = centreY;
                }
                else
                {
                    // Cos gives the x offset and sin the y offset at the current angle, each
                    // scaled by SUPPLY_RADIUS before the cast to float.
                    x = (float)(centreX + Math.Cos(angle) * SUPPLY_RADIUS);
                    y = (float)(centreY + Math.Sin(angle) * SUPPLY_RADIUS);
                }

                //Create key frames
                AnimationSequence2D.KeyFrame[] keyFrames =
                    new AnimationSequence2D.KeyFrame[3];				

                //Starts off invisible
                keyFrames[0] = new AnimationSequence2D.KeyFrame(null,
                    0, x, y, 1.0F, 1.0F);
                //Expands out
                keyFrames[1] = new AnimationSequence2D.KeyFrame(supplyCell,
                    BUBBLE_CREATE_TIME, x, y, 1.0F, 1.0F);
                //Hold
                keyFrames[2] = new AnimationSequence2D.KeyFrame(null,
                    BUBBLE_HOLD_TIME, x, y, 1.0F, 1.0F);

                //Create 2D animation Super Cool Style
                AnimationSequence2D temp = new AnimationSequence2D(this);								
                // Each icon shows nothing at time 0, shows its cells from 2000 and is cleared at
                // 12000, matching the stretch between the bubble finishing its activation and
                // starting its collapse.
                temp.m_keyFrame.Add(keyFrames[0]);
                temp.m_keyFrame.Add(keyFrames[1]);
                temp.m_keyFrame.Add(keyFrames[2]);
                // One step above the bubble's RENDER_PRIORITY, so icons and bubble can be ordered
                // apart when the world list is sorted.
                temp.m_renderPriority = RENDER_PRIORITY + 1;
                
                // Each icon is a separate sequence in the world's child list, created with this
                // node as its parent like the bubble.
                World.theWorld.m_childNode.Add(temp);
                temp.StartAnimation();

                //Step along
                angle += angleStep;
            }
        }

        //Play a "bubble empty" animation when no supplies are needed
        private void StartNoSuppliesAnim()
        {
            //Get the path to the animation dirs
            String animationPath;
            
            //For looping on top of main animation
            TextureImage noSupplyImage = null;
            // Each image stays null if the active buddy type matches no case; the arrays below are
            // then built from null entries.
            TextureImage initSupplyImage = null;
            TextureImage supplyImage = null;

            //Get the required Buddy Simple Bubble animaations
            switch (Node.m_AcsActive)
            {
                // Each case loads three single images from the buddy's own folder: a starting
                // image and two images that alternate afterwards.
                case Node.AcsID.AcsBase:
                    animationPath = FilePaths.BaseBuddyAnimation + "/A1BA08/";
                    noSupplyImage = new TextureImage(animationPath + "A1BA08F001.png");
                    initSupplyImage = new TextureImage(animationPath + "A1BA08F005.png");
                    supplyImage = new TextureImage(animationPath + "A1BA08F004.png");
                    break;

                case Node.AcsID.AcsRalvovik:
                    animationPath = FilePaths.RalvovikBuddyAnimation + "/A2BA08/";
                    // Only Ralvovik's starting image is built with the constructor overload that
                    // takes two extra numbers before the path.
                    noSupplyImage = new TextureImage(400,500,animationPath + "A2BA08F001.png");
                    initSupplyImage = new TextureImage(animationPath + "A2BA08F002.png");
                    supplyImage = new TextureImage(animationPath + "A2BA08F003.png");
                    break;

                case Node.AcsID.AcsDino:
                    animationPath = FilePaths.DinoBuddyAnimation + "/A3BA08/";
                    noSupplyImage = new TextureImage(animationPath + "A3BA08F001.png");
                    initSupplyImage = new TextureImage(animationPath + "A3BA08F002.png");
                    supplyImage = new TextureImage(animationPath + "A3BA08F003.png");
                    break;

                case Node.AcsID.AcsPritevio:
                    animationPath = FilePaths.PritevioBuddyAnimation + "/A4BA08/";
                    noSupplyImage = new TextureImage(animationPath + "A4BA08F001.png");
                    initSupplyImage = new TextureImage(animationPath + "A4BA08F002.png");
                    supplyImage = new TextureImage(animationPath + "A4BA08F003.png");
                    break;

                case Node.AcsID.AcsTalrefen:
                    animationPath = FilePaths.TalrefenBuddyAnimation + "/A5BA08/";
                    noSupplyImage = new TextureImage(animationPath + "A5BA08F001.png");
                    initSupplyImage = new TextureImage(animationPath + "A5BA08F002.png");
                    supplyImage = new TextureImage(animationPath + "A5BA08F003.png");
                    break;

                // Leaves all three images null, so the sequence below is still created and started
                // with null cells.
                default:
                    break;
            }

            //Load all the images up
            TextureImage[] noSupply =
                new TextureImage[1] {noSupplyImage};

            // Twelve frames alternating between the two images, so the pair is shown six times in
            // a row within one key frame.
            TextureImage[] supply =
                new TextureImage[12] {initSupplyImage, supplyImage, initSupplyImage, supplyImage,
                                       initSupplyImage, supplyImage, initSupplyImage, supplyImage,
                                       initSupplyImage, supplyImage, initSupplyImage, supplyImage};

            //Create key frames, put it on
            AnimationSequence2D.KeyFrame[] keyFrames =
                new AnimationSequence2D.KeyFrame[3];
            //Starts off blank, but will appear quickly
            keyFrames[0] = new AnimationSequence2D.KeyFrame(noSupply,
                    BUBBLE_START_TIME, topLeftX, topLeftY, 1.0F, 1.0F);
            //Expanding
            keyFrames[1] = new AnimationSequence2D.KeyFrame(supply,
                    BUBBLE_CREATE_TIME, topLeftX, topLeftY, 1.0F, 1.0F);
            //And hold, then vanish
            keyFrames[2] = new AnimationSequence2D.KeyFrame(null,
                BUBBLE_HOLD_TIME - 7000, topLeftX, topLeftY, 1.0F, 1.0F);
            
            //Create 2D animation Super Cool Style					
            AnimationSequence2D thoughtBubbleTransition =
				new AnimationSequence2D(this);
            // The starting image is shown from 0, the alternating frames from 2000, and nothing
            // from 5000 (12000 - 7000), the earliest end of any sequence in this class.
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[0]);
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[1]);
            thoughtBubbleTransition.m_keyFrame.Add(keyFrames[2]);
            // This sequence is marked to loop and, unlike the bubble, gets no Finished handler and
            // keeps the default render priority.
            thoughtBubbleTransition.m_loopContinually = true;
            // Added with this node as parent, like the other sequences; the constructor sorts the
            // world list afterwards.
            World.theWorld.m_childNode.Add(thoughtBubbleTransition);
			thoughtBubbleTransition.StartAnimation();
        }

        #region Node Methods

        /// <summary>
        /// The node draws nothing itself; all visible output comes from the sequences it added to
        /// the world's child list.
        /// </summary>
        public override void Render()
        {
        }

        /// <summary>
        /// Nothing is released here; the sequences started by the constructor sit in the world's
        /// child list, and only the bubble's Finished handler removes anything.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// There is no state of its own to restore; positions and cells live in the started
        /// sequences.
        /// </summary>
        public override void Restore()
        {
        }

        #endregion
    }
}
