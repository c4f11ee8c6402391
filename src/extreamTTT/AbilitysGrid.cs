/*
 * Shows one ability's upgrade level as a vertical meter of eight stacked boxes, with an icon
 * placed at the highest filled box. Initialize stores the game, position and ability type and
 * resets the level to 0. LoadContent reads those stored values to load the box texture and the
 * icon for the ability type, and Draw needs both textures loaded. Draw paints all eight boxes
 * gray, overlays gold on the bottom `level` boxes, then draws the icon, with every tint scaled by
 * a fade factor. Update and UnloadContent do nothing.
 */
#region Using Statements

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using EasyStorage;
#endregion
namespace extreamTTT
{
    /// <summary>
    /// Keeps no list of boxes; each of the eight rows is worked out from topLeft and the unit
    /// height on every Draw call.
    /// </summary>
    class AbilitysGrid
    {
        /// <summary>
        /// Supplies the ContentManager used by LoadContent, so Initialize must set it before
        /// LoadContent runs.
        /// </summary>
        Game1 game;
        /// <summary>
        /// Number of gold boxes, counted up from the bottom. Draw handles 0 to 8: above 8 every box
        /// is gold and no icon is drawn, and below 0 no box is gold and no icon is drawn.
        /// </summary>
        public int level;
        /// <summary>
        /// Screen position of the top box. Row k is drawn at topLeft.Y + 20 * k, and the int casts
        /// drop any fractional part.
        /// </summary>
        Vector2 topLeft;

        /// <summary>
        /// One box texture is reused for every gray and gold row; only the tint differs.
        /// </summary>
        Texture2D unit;
        /// <summary>
        /// Only Width and Height are read. The 60x20 size sets each row's size and the spacing
        /// between rows, so the whole meter covers 60 by 160 pixels.
        /// </summary>
        Rectangle unitRectangle;

        /// <summary>
        /// Icon texture, chosen in LoadContent from abilityType.
        /// </summary>
        Texture2D abilityImage;
        /// <summary>
        /// Only its 50x50 size is read when the icon is drawn.
        /// </summary>
        Rectangle abilityImageRectangle;

        /// <summary>
        /// Selects which icon LoadContent loads.
        /// </summary>
        AbilityType abilityType;

        /// <summary>
        /// Must run before LoadContent, because LoadContent reads game and abilityType. It also
        /// sets level back to 0, so calling it again clears any progress.
        /// </summary>
        public void Initialize(Game1 g, Vector2 TopLeft, AbilityType a)
        {
            game = g;
            topLeft = TopLeft;
            abilityType = a;
            level = 0;

            // The X and Y of 0 are never used; Draw takes the position from topLeft.
            unitRectangle = new Rectangle(0, 0, 60, 20);

            // Again only the size matters; the icon's position comes from topLeft plus a 5 pixel
            // inset.
            abilityImageRectangle = new Rectangle(0, 0, 50, 50);

        }
        /// <summary>
        /// Loads the shared box texture first, then one icon picked by abilityType.
        /// </summary>
        public void LoadContent()
        {
            // Asset names are resolved relative to the content manager's root directory.
            unit = game.Content.Load<Texture2D>("images/outLinedBox");
            // Only four ability types load an icon here; for any other value abilityImage is not
            // assigned by this switch.
            switch (abilityType)
            {
                case AbilityType.ageingSpeed:
                    abilityImage = game.Content.Load<Texture2D>("images/abilites/ageing");
                    break;
                case AbilityType.eggHardness:
                    abilityImage = game.Content.Load<Texture2D>("images/abilites/eggHardness");
                    break;
                case AbilityType.literAmount:
                    abilityImage = game.Content.Load<Texture2D>("images/abilites/litterSize");
                    break;
                case AbilityType.turbo:
                    abilityImage = game.Content.Load<Texture2D>("images/abilites/turbo");
                    break;
            }
        }
        /// <summary>
        /// Left empty; the textures are loaded through game.Content rather than created by this
        /// class.
        /// </summary>
        public void UnloadContent()
        {
        }
        /// <summary>
        /// Left empty; what Draw shows depends only on level at the moment of drawing.
        /// </summary>
        public void Update()
        {
        }
        /// <summary>
        /// Works in three passes: eight gray rows, then gold rows over them, then the icon. Every
        /// draw uses layer depth 0, so the layering comes from the call order. fadeLevel multiplies
        /// each tint, so 1 gives full colour and 0 makes everything transparent. Example: with
        /// topLeft (100, 50) and level 3, the gray rows start at Y 50, 70, … 190. The gold rows are
        /// at Y 150, 170 and 190. The icon goes at (105, 155).
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, float fadeLevel)
        {
            //empty
            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            // Rows 1 to 7 repeat the first draw, each moved down by one more unit height.
            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y + unitRectangle.Height,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y + unitRectangle.Height * 2 ,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y + unitRectangle.Height * 3,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y+unitRectangle.Height*4 ,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y + unitRectangle.Height * 5,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y + unitRectangle.Height * 6,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);
            // Row 7 is the bottom box; it ends 160 pixels below topLeft.Y.
            spriteBatch.Draw(unit,
                new Rectangle
                    (
                        (int)topLeft.X,
                        (int)topLeft.Y + unitRectangle.Height * 7,
                        unitRectangle.Width,
                        unitRectangle.Height
                    ),
                null,
                Color.Gray * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                SpriteEffects.None, 0.0f);

            //full
            if (level > 7)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            // Gold fills from the bottom: row k turns gold when level > 7 - k. So level 3 colours
            // rows 5, 6 and 7, and level 8 colours all of them.
            if (level > 6)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level > 5)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height * 2,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            // Each threshold is one lower than the one above it, so a single level value decides
            // all eight rows without a loop.
            if (level > 4)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height * 3,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level > 3)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height * 4,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level > 2)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height * 5,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level > 1)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height * 6,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);
            // Row 7, the bottom box, is the first to fill and needs a level of at least 1.
            if (level > 0)
                spriteBatch.Draw(unit,
                    new Rectangle
                        (
                            (int)topLeft.X,
                            (int)topLeft.Y + unitRectangle.Height * 7,
                            unitRectangle.Width,
                            unitRectangle.Height
                        ),
                    null,
                    Color.Gold * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);
            // draw ability image
            if (level == 8)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + 5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            // For levels 2 to 8 the icon row is 8 - level, the highest gold row, inset 5 pixels
            // from that row's top-left. Being 50 pixels tall, the icon covers more than two rows.
            // With topLeft (100, 50) and level 7 it is drawn at (105, 75).
            if (level == 7)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level == 6)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 2+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level == 5)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 3+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level == 4)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 4+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            if (level == 3)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 5+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            // Level 2 puts the icon at row 6, Y offset 125.
            if (level == 2)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 6+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            // Level 1 also uses the row 6 offset rather than 8 - level. The icon therefore sits at
            // the same spot as at level 2, over the single gold bottom row.
            if (level == 1)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 6+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);

            // Level 0 uses the same row 6 offset, so the icon is drawn over an all-gray meter at
            // the spot used for levels 1 and 2.
            if (level == 0)
                spriteBatch.Draw(abilityImage,
                    new Rectangle
                        (
                            (int)topLeft.X+5,
                            (int)topLeft.Y + unitRectangle.Height * 6+5,
                            abilityImageRectangle.Width,
                            abilityImageRectangle.Height
                        ),
                    null,
                    Color.White * fadeLevel, 0.0f, new Vector2(0.0f, 0.0f),
                    SpriteEffects.None, 0.0f);
        }
    }
}
