/*
 * Moves one creature or egg around inside a bounding rectangle. Initialize seeds its starting
 * position, velocity and crawl rate, and LoadContent picks its texture by gender, so both must run
 * before Update and Draw. Each Update ages it: a hatched fighter grows from 3x3 to 12x12 and takes
 * its parent's colour once adult, while an egg counts down to readyToHatch. Update then scales the
 * velocity by two cycling crawl factors and bounces off the bounds. The other methods let callers
 * read this state or change it between frames.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace extreamTTT
{
    class Fighter
    {
        Game1 game;
        Texture2D image;
        Texture2D dotimage;
        Gender gender;
        Rectangle bounderys;
        Rectangle imageRectangle;

        /// <summary>
        /// random1 draws every starting value, so two fighters built with the same seed start with
        /// the same position, speed and crawl rate.
        /// </summary>
        System.Random random1;
        System.Random random2;
        System.Random random3;
        System.Random random4;


        //my stuff
        float Xspeed;
        float Yspeed;
        float Xposition;
        float Yposition;
        bool visable;
        int age;

        //fake movement stuff
        float crawlSpeedPersentX;
        float crawlSpeedPersentY;
        float crawlRateOfChange;
        
        /// <summary>
        /// Next(200) gives 0..199; subtracting 100 and dividing by 100 gives a start speed from
        /// -1.0 to 0.99 pixels per frame on each axis.
        /// </summary>
        int maxSpeed = 200;
        Color color;

        /// <summary>
        /// Counted in Update frames, and only while the fighter is an egg.
        /// </summary>
        int timeToHatch = 180;
        public bool readyToHatch = false;

        /// <summary>
        /// Replaced in Initialize by 500 - ageingSpeed * 30, so the initial 400 never takes effect.
        /// </summary>
        int ageOfConsent = 400;
        Color parantsColor;
        bool adult = false;

        public int lives;
        public int eggHardness;
        public int ageingSpeed;

        /// <summary>
        /// A hatched fighter is drawn at babySize when age is 0 and at adultSize once age reaches
        /// ageOfConsent.
        /// </summary>
        Vector2 babySize = new Vector2(3,3);
        Vector2 adultSize = new Vector2(12,12);

        public void Initialize(Game1 g, Gender gend, Rectangle bound, int seed, Color pc,int EggHardness, int AgeingSpeed)
        {
            game = g;
            gender = gend;
            bounderys = bound;
            random1 = new System.Random(seed);
            random2 = new System.Random(seed);
            random3 = new System.Random();
            random4 = new System.Random();
            // Next(n) returns 0..n-1, so the start point lies inside bound but can sit on its left
            // or top edge.
            Xposition = random1.Next(bound.Width) + bound.X;
            Yposition = random1.Next(bound.Height) + bound.Y;
            Xspeed = (random1.Next(maxSpeed) - (maxSpeed / 2)) / 100f;
            Yspeed = (random1.Next(maxSpeed) - (maxSpeed / 2)) / 100f;
            imageRectangle = new Rectangle((int)Xposition, (int)Yposition, (int)babySize.X, (int)babySize.Y);
            visable = true;
            readyToHatch = false;
            age = 0;

            crawlSpeedPersentX = .5f;
            crawlSpeedPersentY = .5f;
            // Next(5) gives 0..4, so the rate is 0 to 0.04. At 0 both crawl factors stay at 0.5
            // for good.
            crawlRateOfChange = (random1.Next(5)) / 100f;

            // Near-white until adulthood, when Update switches to the parent's colour.
            color = new Color(240, 240, 240);
            parantsColor = pc;

            lives = EggHardness;
            eggHardness = EggHardness;
            ageingSpeed = AgeingSpeed;
            // Example: ageingSpeed 5 gives 500 - 150 = 350 frames until adulthood.
            ageOfConsent = 500 - ageingSpeed * 30;
        }

        public void LoadContent()
        {
            dotimage = game.Content.Load<Texture2D>("images/x");
            if (gender == Gender.O)
            {
                image = game.Content.Load<Texture2D>("images/o");
            }
            if (gender == Gender.X)
            {
                image = game.Content.Load<Texture2D>("images/x");
            }
            if (gender == Gender.x_egg || gender == Gender.o_egg)
            {
                image = game.Content.Load<Texture2D>("images/egg");
                // Eggs are sized at adultSize from the start. Update never resizes an egg, because
                // both growth branches need !IsEgg().
                imageRectangle = new Rectangle(imageRectangle.X, imageRectangle.Y, (int)adultSize.X, (int)adultSize.Y);

            }


        }
        public void UnloadContent()
        {

        }

        public void Update()
        {
            age++;
            if(age <= ageOfConsent && !IsEgg())
            {
                // Linear growth from 3 to 12. Example: age 175 of 350 gives 0.5 * 9 + 3 = 7.5,
                // truncated to a width of 7.
                imageRectangle.Width = (int)((float)age/ageOfConsent * (adultSize.X-babySize.X) + (int)babySize.X);
                imageRectangle.Height = (int)((float)age/ageOfConsent * (adultSize.Y-babySize.Y) + (int)babySize.Y);
            }
            else if (!IsEgg())
            {
                // Reached on the first frame with age past ageOfConsent. The adult flag and colour
                // are then set again every later frame.
                adult = true;
                imageRectangle.Width = (int)adultSize.X;
                imageRectangle.Height = (int)(adultSize.Y);
                color = parantsColor;
            }


            // The timer stops at 0, and readyToHatch stays true from then on. Clearing it is left
            // to whoever reads it.
            if ((gender == Gender.x_egg || gender == Gender.o_egg) && timeToHatch > 0)
            {
                timeToHatch--;
                if (timeToHatch < 1)
                {
                    readyToHatch = true;
                }
            }

            // Example: rate 0.04 starting at 0.5 passes 1 after 13 frames and wraps to 0.1, not to
            // 0. Y wraps from below 0 back up to 1.
            crawlSpeedPersentX += crawlRateOfChange;
            if (crawlSpeedPersentX > 1)
            {
                crawlSpeedPersentX = .1f;

            }
            crawlSpeedPersentY -= crawlRateOfChange;
            if (crawlSpeedPersentY < 0)
            {
                crawlSpeedPersentY = 1;
            }   
            Xposition += Xspeed * crawlSpeedPersentX;
            Yposition += Yspeed * crawlSpeedPersentY;

            

            // The rectangle is synced to the moved position first, so the edge tests below use
            // this frame's position.
            imageRectangle.X = (int)Xposition;
            imageRectangle.Y = (int)Yposition;
            // Touching a bound counts as a hit as well as crossing it. The position is clamped
            // back inside and that axis's speed is reversed.
            if (!(imageRectangle.Left > bounderys.Left))
            {
                Xposition = bounderys.Left + 1;
                Xspeed *= -1f;
            }
            if (!(imageRectangle.Right < bounderys.Right))
            {
                Xposition = bounderys.Right - imageRectangle.Width;
                Xspeed *= -1f;
            }
            if (!(imageRectangle.Top > bounderys.Top))
            {
                Yposition = bounderys.Top + 1;
                Yspeed *= -1f;
            }
            if (!(imageRectangle.Bottom < bounderys.Bottom))
            {
                Yposition = bounderys.Bottom - imageRectangle.Height;
                Yspeed *= -1f;
            }



            // Synced again so the drawn rectangle and GetRectangle reflect any clamping.
            imageRectangle.X = (int)Xposition;
            imageRectangle.Y = (int)Yposition;
        }
        

        public void Draw(SpriteBatch spriteBatch)
        {
            if (visable)
            {
                spriteBatch.Draw(image,imageRectangle,color);
                // The dot texture is overlaid only when the rectangle is narrower than 3 pixels.
                if (imageRectangle.Width < 3)
                {
                    spriteBatch.Draw(dotimage, imageRectangle, color);
                }
            }
        }

        //my stuff
        public Rectangle GetRectangle()
        {
            // Returns a new Rectangle value, so changes by the caller do not move the fighter.
            return new Rectangle(imageRectangle.X, imageRectangle.Y, imageRectangle.Width, imageRectangle.Height);
        }
        public bool Alive()
        {
            return visable;
        }
        public void SetVisable()
        {
            visable = true;
        }
        public Gender GetGender()
        {
            return gender;
        }
        /// <summary>
        /// Placing an egg also stops it. Other fighters keep their velocity from the new spot.
        /// </summary>
        public void SetLocation(Vector2 vector)
        {
            Xposition = vector.X;
            Yposition = vector.Y;
            imageRectangle.X = (int)Xposition;
            imageRectangle.Y = (int)Yposition;

            if (gender == Gender.o_egg || gender == Gender.x_egg)
            {
                Xspeed = 0;
                Yspeed = 0;
            }
        }
        public Vector2 GetPositon()
        {
            return new Vector2(Xposition, Yposition);
        }
        public bool IsAdult()
        {
            return adult;
        }
        /// <summary>
        /// Setting age to ageOfConsent is enough: the next Update increments age past it and takes
        /// the adult branch, setting the flag, full size and parent colour.
        /// </summary>
        public void makeAdult()
        {
            age = ageOfConsent;
        }
        public bool IsEgg()
        {
            if (gender == Gender.o_egg || gender == Gender.x_egg)
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }
        public int GetAge()
        {
            return age;
        }
        /// <summary>
        /// Returns the parent colour, not the colour currently drawn, which stays near-white until
        /// adulthood.
        /// </summary>
        public Color GetColor()
        {
            return parantsColor;
        }

        /// <summary>
        /// Lives start at EggHardness and are only decremented here. Callers decide what zero or
        /// below means.
        /// </summary>
        public void Hit()
        {
            lives--;
        }
        public int Lives()
        {
            return lives;
        }

        /// <summary>
        /// Reverses direction on both axes without changing position.
        /// </summary>
        public void bump()
        {
            Xspeed *= -1f;
            Yspeed *= -1f;
        }
    }
}
