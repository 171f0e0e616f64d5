/*
 * Drives the hero for a stage: Start builds the two stage-name tables and the static hint table,
 * calls TempSave.TLoad, then uses the StageData indexes to pick the names handed to arrangeStage.
 * Each frame, Update turns held axes into grid-style movement while GameComplete is not 1. A raw
 * press latches a direction in a DisableKey field, and a latched direction snaps the hero to one
 * of four facings kept in Direction and walks it forward. Releasing an axis clears its latch.
 * Update also calls DestroyFinale every frame that UI_Game.DestroyFinal is 1, whether or not the
 * game is complete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public partial class Primary : MonoBehaviour
{
    /// <summary>
    /// Start resets this to 0.
    /// </summary>
    public int StepCount;
    public int final;
    private Rigidbody rb;
    /// <summary>
    /// Movement latches, one per direction: 1 lets that direction's move block run, 0 blocks it.
    /// Update sets them from raw axis input, and they all return to 0 once both raw axes read 0.
    /// </summary>
    public int DisableKeyUP;
    public int DisableKeyDOWN;
    public int DisableKeyLEFT;
    public int DisableKeyRIGHT;
    /// <summary>
    /// Fixed at nine slots by the initializer.
    /// </summary>
    public string[] Blocks = new string[9];
    /// <summary>
    /// One of "North", "South", "Left" or "Right", matching the hero's yaw relative to where it
    /// started: North 0, Right 90, South 180, Left 270 degrees. Every turn in Update rotates by the
    /// difference between two of these and updates this string with it, so the two stay in step
    /// only if the hero starts facing its North.
    /// </summary>
    public string Direction = "North";
    public string ColDetect = "None";
    /// <summary>
    /// Start replaces these two arrays with new ones of 200 and 600 slots and sets both counts to
    /// 0, so values assigned in the inspector are discarded.
    /// </summary>
    public string[] BlockStore;
    public string[] BlockStore_Border;
    public int BlockStoreCount;
    public int BlockStoreCount_Border;
    public int Stage_Loader_3;
    public int Stage_Loader_4;
    private BoxCollider bxy;
    private Animator Ins1;
    private Animator Ins2;
    private Vector3 Position1;
    private int toWalk;
    private Animator anim;
    private GameObject G1;
    public string thinkGet;
    public string routeGet;
    /// <summary>
    /// Update handles input only while this is not 1. Start sets it to 0 after the stage has been
    /// arranged.
    /// </summary>
    public int GameComplete;

    private float countHer;
    /// <summary>
    /// Thirty slots for Tree and twenty for each of the other object arrays below.
    /// </summary>
    private GameObject[] Tree = new GameObject[30];
    private GameObject[] Claw = new GameObject[20];
    private GameObject[] FB = new GameObject[20];
	private GameObject[] FB_Cover = new GameObject[20];
    private GameObject[] Spike = new GameObject[20];
    private GameObject[] Ham = new GameObject[20];
    private GameObject[] Bulb = new GameObject[20];
    private GameObject[] Police = new GameObject[20];
	private GameObject[] Freezer = new GameObject[20];
    private GameObject[] Volc = new GameObject[20];
    /// <summary>
    /// Both tables are public but Start overwrites all eight entries of each. Their length of 8
    /// sets the valid range 0 to 7 for the StageData indexes used in Start.
    /// </summary>
    public string[] thinkGet_Original = new string[8];
    public string[] routeGet_Original = new string[8];

    private GameObject[] Coin = new GameObject[5];
    private GameObject[] Life = new GameObject[5];

    /// <summary>
    /// Static, so every instance shares one table, and each Start builds a new one. The layout is
    /// [8, 8, 3]: the last index picks one of three sentences, which run as a lead-in, a follow-up
    /// and then a closing question.
    /// </summary>
    public static string[,,] HintString;

    // Start is called before the first frame update
    void Start()
    {

		// Fresh buffers and zeroed counters each time the component starts, so nothing carries
		// over from an earlier run of the stage.
		BlockStore = new string[200];
		BlockStore_Border = new string[600];
		BlockStoreCount_Border = 0;
		BlockStoreCount = 0;
		StepCount = 0;
        // 0 means idle and 1 walking, the two values Update passes to the animator's IsWalk
        // parameter.
        toWalk = 0;
        DisableKeyUP = 0;
        DisableKeyDOWN = 0;
        DisableKeyLEFT = 0;
        DisableKeyRIGHT = 0;

        // Index order matters: StageData.SequenceLoader selects from this table in Start.
        thinkGet_Original[0] = "CheeseNuts";
        thinkGet_Original[1] = "PanCake";
        thinkGet_Original[2] = "PastaVarieties";
        thinkGet_Original[3] = "FireWorks";
        thinkGet_Original[4] = "Telegram";
        thinkGet_Original[5] = "Forest";
        thinkGet_Original[6] = "Internet";
        thinkGet_Original[7] = "Clockwise";

        // StageData.BlockLoader selects from this table, independently of the one above.
        routeGet_Original[0] = "Cheese";
        routeGet_Original[1] = "Cake";
        routeGet_Original[2] = "Nuts";
        routeGet_Original[3] = "Badam";
        routeGet_Original[4] = "Pan";
        routeGet_Original[5] = "Fruits";
        routeGet_Original[6] = "Jerry";
        routeGet_Original[7] = "Raspberry";


        // Every cell of the 8 x 8 x 3 grid is filled below, so no entry is left null.
        HintString = new string[8, 8, 3];
        HintString[0, 0, 0] = "I have always used my fingers to do simple math.";
        HintString[0, 0, 1] = "I wonder what it would look like if I had an extra one?";
        HintString[0, 0, 2] = "How many fingers would I have with one extra finger on one hand?";
        HintString[0, 1, 0] = "What a sight it is when the sun rays reflect off of the  rainfall!";
        HintString[0, 1, 1] = "Once I saw a stack of different colored arcs in the sky.";
        HintString[0, 1, 2] = "It is pleasing to look at the number of colors in Rainbow in real.";
        HintString[0, 2, 0] = "I am learning Roman numerals in my school. It's strange that they are written in the English alphabet.";
        HintString[0, 2, 1] = "So far I have only learned the first few alphabet letters.";
        HintString[0, 2, 2] = "What number does a cross in Roman numerals denote?";
        HintString[0, 3, 0] = "The corners of a polygon are often called vertices.";
        HintString[0, 3, 1] = "A cube is perfectly symmetrical along all its dimensions";
        HintString[0, 3, 2] = "How many vertices are there in a cube?";
        HintString[0, 4, 0] = "The universe is composed of some natural elements.";
        HintString[0, 4, 1] = "This in turn has indirect association with the senses of living beings.";
        HintString[0, 4, 2] = "How many elements of nature are found according to the Indian, Greek, Egyptian and similar philosophy?";
        HintString[0, 5, 0] = "We perceive colors with a specialized set of cells in our eyes.";
        HintString[0, 5, 1] = "All colors are a basic mixture of primary colors.";
        HintString[0, 5, 2] = "How many primary colors are there in general?";
        HintString[0, 6, 0] = "My brother knows how to play the acoustic guitar.";
        HintString[0, 6, 1] = "Holding and strumming guitar strings can be painful.";
        HintString[0, 6, 2] = "How many guitar strings are there on a standard guitar?";
        HintString[0, 7, 0] = "I love to going to the bowling alley!";
        HintString[0, 7, 1] = "I try knocking down all the pins to be awarded a strike.";
        HintString[0, 7, 2] = "How many pins are there in bowling?";
        HintString[1, 0, 0] = "Cristiano Ronaldo is my favourite soccer player.";
        HintString[1, 0, 1] = "His jersey had a common element in all his matches.";
        HintString[1, 0, 2] = "What is his jersey number?";
        HintString[1, 1, 0] = "Hinduism is the third largest religion in the world.";
        HintString[1, 1, 1] = "Hindus had strong connection with the philosophical teachings of literature called Vedas.";
        HintString[1, 1, 2] = "How many Hindu Vedas are there?";
        HintString[1, 2, 0] = "I drank X ounces of water today";
        HintString[1, 2, 1] = "So how many pounds will my weight increase?";
        HintString[1, 2, 2] = "How many ounces make a pound?";
        HintString[1, 3, 0] = "I go to the Aquarium on Sundays to see the Starfish.";
        HintString[1, 3, 1] = "You would think it could swim very fast with so many arms.";
        HintString[1, 3, 2] = "How many arms do Starfish have?";
        HintString[1, 4, 0] = "Some people have a fear of a specific number.";
        HintString[1, 4, 1] = "They even consider it a bad omen and believe it may bring bad luck.";
        HintString[1, 4, 2] = "Its something called Triskaidekaphobia!";
        HintString[1, 5, 0] = "Last Sunday we had an energetic Tennis match.";
        HintString[1, 5, 1] = "I did not make up more than the first point.";
        HintString[1, 5, 2] = "What is the first game point in tennis?";
        HintString[1, 6, 0] = "We bought 3 dozens of apples from the market.";
        HintString[1, 6, 1] = "We finished one dozen today and gave one dozen to our neighbours.";
        HintString[1, 6, 2] = "How many apples are there in a dozen?";
        HintString[1, 7, 0] = "It’s a surprise how bees construct honeycombs.";
        HintString[1, 7, 1] = "Each cell acts like a container to store honey.";
        HintString[1, 7, 2] = "How many sides does a cell of a honeycomb have?";
        HintString[2, 0, 0] = "We used to play Cricket whenever we had more people.";
        HintString[2, 0, 1] = "We didn't care about the number of players; we just played casually.";
        HintString[2, 0, 2] = "How many players does a real cricket team have?";
        HintString[2, 1, 0] = "They said this statue was made in a fortnight.";
        HintString[2, 1, 1] = "I wonder why it took over a week to build?";
        HintString[2, 1, 2] = "How many days are there in a fortnight?";
        HintString[2, 2, 0] = "The Old glory had alternating colored stripes on it.";
        HintString[2, 2, 1] = "It denotes the first colonies that attained independence.";
        HintString[2, 2, 2] = "How many stripes are there in this countries flag?";
        HintString[2, 3, 0] = "Korean stories depict a balanced amount of emotions.";
        HintString[2, 3, 1] = "Korean accent is so polished, their vowels are much different.";
        HintString[2, 3, 2] = "How many vowels are there in the Korean Language?";
        HintString[2, 4, 0] = "Baseball is the national sport of United States.";
        HintString[2, 4, 1] = "I wonder, how long does a game?";
        HintString[2, 4, 2] = "What is the number of innings in a baseball game?";
        HintString[2, 5, 0] = "Time and tide waits for none.";
        HintString[2, 5, 1] = "The clock face is divided into four quarters.";
        HintString[2, 5, 2] = "How many minutes does a quarter of a hour contain?";
        HintString[2, 6, 0] = "I have a seminar in my class tomorrow.";
        HintString[2, 6, 1] = "It is all about how my country has improved in last two decades.";
        HintString[2, 6, 2] = "How many years does that include?";
        HintString[2, 7, 0] = "The main reason I love Christmas time is because there are stars everywhere. It feels enchanting!";
        HintString[2, 7, 1] = "Even Paramount pictures has a cluster of stars in their logo!";
        HintString[2, 7, 2] = "How many stars does Paramount pictures logo have?";
        HintString[3, 0, 0] = "Our feet must be so strong to balance our entire weight.";
        HintString[3, 0, 1] = "It is a complex mechanism of bones and muscles working together.";
        HintString[3, 0, 2] = "I wonder how many bones are my feet made of?";
        HintString[3, 1, 0] = "Last year we had a beautiful tour to Mongolia.";
        HintString[3, 1, 1] = "The consonants in their language are more rhythmic than others.";
        HintString[3, 1, 2] = "How many consonants are there in the Mongolian language?";
        HintString[3, 2, 0] = "When we are born we come under a particular Zodiac sign.";
        HintString[3, 2, 1] = "These Zodiac signs are related to specific times of the year.";
        HintString[3, 2, 2] = "How many Zodiac signs are there in total?";
        HintString[3, 3, 0] = "When I was a kid, I always played with crabs whenever we visited the beach.";
        HintString[3, 3, 1] = "Most species in the sand fall within the Crustacean category.";
        HintString[3, 3, 2] = "How many legs do Crustaceans have?";
        HintString[3, 4, 0] = "The Mayan calendar is one of the oldest in the world.";
        HintString[3, 4, 1] = "They had a different process of categorizing days in a month.";
        HintString[3, 4, 2] = "How many days are in a month according to the Mayan’s Calendar";
        HintString[3, 5, 0] = "Time is different across different locations on Earth.";
        HintString[3, 5, 1] = "There must be a big time difference between the Western-most and the Eastern-most place in the world.";
        HintString[3, 5, 2] = "What is the time difference between Australia and the United States?";
        HintString[3, 6, 0] = "I would love to buy a Time Machine if someone invents it!";
        HintString[3, 6, 1] = "Marty McFly had a nice journey during his first trip in Back to the Future 1.";
        HintString[3, 6, 2] = "How many years did they travel to the past?";
        HintString[3, 7, 0] = "Numbers are fun to play with.";
        HintString[3, 7, 1] = "There is a number whose value is equal to twice the sum of its digits.";
        HintString[3, 7, 2] = "What is the two digit number whose value is equal to twice the sun of its digits?";
        HintString[4, 0, 0] = "A religious book mentions a set of protocols to be followed for a prosperous well being.";
        HintString[4, 0, 1] = "It is also referred to as the Decalogue.";
        HintString[4, 0, 2] = "How many commandments are mentioned in Bible?";
        HintString[4, 1, 0] = "The flag of a Country has a leaf in it.";
        HintString[4, 1, 1] = "This country has the arboreal emblem as the tree which bears the leaves present in the flag.";
        HintString[4, 1, 2] = "How many points does a maple leaf have in the flag?";
        HintString[4, 2, 0] = "I played an aim-based board game at my friends house which had a circular board.";
        HintString[4, 2, 1] = "The board is hung up on the wall and is divided into sectors with seemingly random scoring.";
        HintString[4, 2, 2] = "How many sectors are there on a dart board?";
        HintString[4, 3, 0] = "Coins from different countries come in different shapes and sizes. ";
        HintString[4, 3, 1] = "There is a coin called a Loonie with an odd number of sides.";
        HintString[4, 3, 2] = "How many sides does a Loonie coin have?";
        HintString[4, 4, 0] = "I go to dance class every weekend.";
        HintString[4, 4, 1] = "Almost every art has a day dedicated to it every year.";
        HintString[4, 4, 2] = "When is dance day celebrated internationally?";
        HintString[4, 5, 0] = "I asked for a dollar from my dad to buy some ice-cream.";
        HintString[4, 5, 1] = "He gave me four quarters and said this is equal to one dollar.";
        HintString[4, 5, 2] = "How much is the unit value of each quarter?";
        HintString[4, 6, 0] = "There is a planet in our solar system called the Big Ice Giant.";
        HintString[4, 6, 1] = "Our sky looks so pleasing and relaxing with just one moon in the sky.";
        HintString[4, 6, 2] = "What is the moon count for the Ice Giant planet?";
        HintString[4, 7, 0] = "I watch football matches on TV along with my dad. The players just keep running across the field for the whole time.";
        HintString[4, 7, 1] = "They must have great stamina, but are also given a few break times.";
        HintString[4, 7, 2] = "What is the break time in a football game, in minutes?";
        HintString[5, 0, 0] = "Halogens have a great part in Chemistry.";
        HintString[5, 0, 1] = "They are considered to be fairly toxic elements.";
        HintString[5, 0, 2] = "Which group do Halogens belong to in the periodic table?";
        HintString[5, 1, 0] = "My dad presented me a gold ring for my birthday. I wonder, how pure could it be?";
        HintString[5, 1, 1] = "The purity of gold is measured in a unit called carat.";
        HintString[5, 1, 2] = "What is the highest form of pure gold available in jewelry shops?";
        HintString[5, 2, 0] = "Beethoven was considered a renowned musician since his youth.";
        HintString[5, 2, 1] = "He performed many outstanding compositions and symphonies in his lifetime.";
        HintString[5, 2, 2] = "How many symphonies did Beethoven compose?";
        HintString[5, 3, 0] = "Russian language is thought to be one of the hardest languages to learn.";
        HintString[5, 3, 1] = "It is because of its pronunciation, unique alphabet and grammar structure.";
        HintString[5, 3, 2] = "How many characters does the Russian alphabets have?";
        HintString[5, 4, 0] = "Buddhism was a religion formed by a former king, Siddarth Gauthama.";
        HintString[5, 4, 1] = "It is said that he attained spiritual salvation by meditating under a tree.";
        HintString[5, 4, 2] = "How many days did he perform his meditation to attain his state of salvation?";
        HintString[5, 5, 0] = "The minute hand travels 12 times as fast as the hour hand.";
        HintString[5, 5, 1] = "The two arms form similar angles every hour, but with a slight variation in orientation.";
        HintString[5, 5, 2] = "How many times are they in right angles throughout a day?";
        HintString[5, 6, 0] = "Shaolin temple is one of the holy religious temples for Buddhism.";
        HintString[5, 6, 1] = "It is said that they had secret chambers inside them to depict human discipline along a lifetime.";
        HintString[5, 6, 2] = "How many chambers are there in the Shaolin temple?";
        HintString[5, 7, 0] = "Tooth enamel is the hardest substance in our body.";
        HintString[5, 7, 1] = "On average, we spend thirty-nine days of our life time brushing all of our teeth.";
        HintString[5, 7, 2] = "How many teeth do we have with a full set?";
        HintString[6, 0, 0] = "Many years have passed by since the first century.";
        HintString[6, 0, 1] = "A period of one hundred years is called a Century.";
        HintString[6, 0, 2] = "I wonder what century are we currently living?";
        HintString[6, 1, 0] = "My brother was on the school Volleyball team.";
        HintString[6, 1, 1] = "He said their team had just a two point difference from the winning team, who had reached the top score possible.";
        HintString[6, 1, 2] = "What may be the maximum winning score in Volleyball?";
        HintString[6, 2, 0] = "The main epics of Indian mythology includes Ramayana and Mahabharata.";
        HintString[6, 2, 1] = "One of its battles, known as the Kurukshetra War, took place for many days!";
        HintString[6, 2, 2] = "How many days did the Kurukshetra War last?";
        HintString[6, 3, 0] = "There is a game that had balls made from pig bladders.";
        HintString[6, 3, 1] = "It is widely played in New Zealand, Australia and USA.";
        HintString[6, 3, 2] = "How many members did a team in this game have?";
        HintString[6, 4, 0] = "The pawns can move just in a forward direction.";
        HintString[6, 4, 1] = "They can take two steps for the first move.";
        HintString[6, 4, 2] = "How many pawns are there in a single side in a chess game?";
        HintString[6, 5, 0] = "South African racism was abolished by efforts of Nelson Mandela.";
        HintString[6, 5, 1] = "He had to go through a lot of struggles, including imprisonment, during his time to abolish racism.";
        HintString[6, 5, 2] = "How many years of imprisonment did Mandela face?";
        HintString[6, 6, 0] = "Who abolished slavery in the United States during the civil war?";
        HintString[6, 6, 1] = "He is famous for his hat and an iconic beard.";
        HintString[6, 6, 2] = "Abraham Lincoln was which President of the United States?";
        HintString[6, 7, 0] = "I sometimes play Solitaire with my playing cards.";
        HintString[6, 7, 1] = "There are an equal number of Black and Red cards.";
        HintString[6, 7, 2] = "What may be the number of red cards in the stack?";
        HintString[7, 0, 0] = "My school is just a few yards from my home.";
        HintString[7, 0, 1] = "I know every detail along the path, inch by inch.";
        HintString[7, 0, 2] = "How many inches are there in a yard?";
        HintString[7, 1, 0] = "This metal is one of the most hardest metals on Earth. It is also extremely corrosion-proof.";
        HintString[7, 1, 1] = "Its got the same number of protons and electrons as its atomic number.";
        HintString[7, 1, 2] = "What's the atomic number of this metal whose symbol is Ti?";
        HintString[7, 2, 0] = "Our teeth have different groups to perform different functions.";
        HintString[7, 2, 1] = "I wonder how different it is in small animals, like cats.";
        HintString[7, 2, 2] = "What is the number of teeth an adult cat has?";
        HintString[7, 3, 0] = "Our heart and lungs are protected by a network of bones in our body.";
        HintString[7, 3, 1] = "The bones are attached either directly or indirectly to the spine.";
        HintString[7, 3, 2] = "How many ribs does a human have?";
        HintString[7, 4, 0] = "We celebrate a group of years in our lifetime as an anniversary.";
        HintString[7, 4, 1] = "Some anniversaries are themed or named, like the one named after a precious stone from the sea.";
        HintString[7, 4, 2] = "How many years in a Pearl wedding anniversary?";
        HintString[7, 5, 0] = "We cannot count all stars in the night sky.";
        HintString[7, 5, 1] = "But we can count the ones placed in a flag.";
        HintString[7, 5, 2] = "How many stars are in the United States flag?";
        HintString[7, 6, 0] = "A poor merchant knew about a rich treasure locked inside a cave.";
        HintString[7, 6, 1] = "The entrance of the cave can be opened by the merchant and a set of thieves.";
        HintString[7, 6, 2] = "What number of thieves was Alibaba up against?";
        HintString[7, 7, 0] = "Earthworms breath through their skin";
        HintString[7, 7, 1] = "Their hearts draws in air from their skin to circulate blood";
        HintString[7, 7, 2] = "How many hearts does an Earthworm have to do such a complex job?";




        // Called before the StageData indexes are read below, so those reads see any state it
        // sets.
        TempSave.TLoad();

        // Example: SequenceLoader 2 and BlockLoader 5 give thinkGet "PastaVarieties" and routeGet
        // "Fruits", and those two strings go to arrangeStage. An index outside 0 to 7 throws
        // IndexOutOfRangeException and Start stops here.
        thinkGet = thinkGet_Original[StageData.SequenceLoader];
        routeGet = routeGet_Original[StageData.BlockLoader];
        // Runs after both names are set, since it receives them as arguments.
        arrangeStage(thinkGet, routeGet);
        // Set after arrangeStage, so any value arrangeStage gives GameComplete is replaced with 0
        // and input starts enabled.
        GameComplete = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the movement blocks are guarded. The DestroyFinal check at the end runs even after
        // the game is complete.
        if (GameComplete != 1)
        {
            // Both raw axes idle: all four latches clear, so no move block can run this frame, and
            // the animator goes back to idle.
            if (InputManager.VAxisRaw() == 0 && InputManager.HAxisRaw() == 0)
            {
                DisableKeyUP = 0;
                DisableKeyDOWN = 0;
                DisableKeyLEFT = 0;
                DisableKeyRIGHT = 0;
                // IsWalk receives 2 and then 0 in the same frame, and the later call leaves it at
                // 0. The same animator must already be set when Update first runs, since this call
                // dereferences it every frame.
                toWalk = 2;
                anim.SetInteger("IsWalk", toWalk);

                toWalk = 0;
                anim.SetInteger("IsWalk", toWalk);
            }

            // Moves only while the smoothed vertical axis is still negative and the up latch is
            // set. A latch is cleared as soon as its raw axis reads 0, so movement stops on
            // release even if VAxis has not yet decayed.
            if (InputManager.VAxis() < 0 && DisableKeyUP == 1)
            {
                // Turns to North by the difference in yaw: from South 180 degrees, from Left +90
                // (270 to 360), from Right -90 (90 to 0). When already North, no branch runs and
                // the hero just walks.
                if (Direction.Equals("South"))
                {
                    Direction = "North";
                    transform.Rotate(0, 180, 0);
                }

                else if (Direction.Equals("Left"))
                {
                    Direction = "North";
                    transform.Rotate(0, 90, 0);
                }

                else if (Direction.Equals("Right"))
                {
                    Direction = "North";
                    transform.Rotate(0, -90, 0);
                }
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
                // Translate moves in local space, so the hero walks along its new facing at 20
                // units per second. At 60 frames per second that is about 0.33 units per frame.
                transform.Translate(Vector3.forward * 20f * Time.deltaTime);
            }

            // Clears the up latch when only the vertical axis is released while a horizontal one
            // is still held, a case the both-idle block at the top does not cover.
            if (InputManager.VAxisRaw() == 0)
            {
                DisableKeyUP = 0;
            }

            // A raw press only latches its direction here, after that direction's move check has
            // already run this frame. The hero therefore turns and walks from the next frame on.
            // Each raw block clears the opposite latch and those of the moves checked before it,
            // and leaves the later ones for their own checks, so the later of two held axes moves.
            if (InputManager.VAxisRaw() < 0)
            {
                DisableKeyUP = 1;
                DisableKeyDOWN = 0;
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
            }

            // Left move. The three checks are separate ifs rather than else-ifs, but each sets
            // Direction to "Left", which none of the later checks test, so at most one rotation
            // runs per frame.
            if (InputManager.HAxis() < 0 && DisableKeyLEFT == 1)
            {
                // North to Left is -90 (0 to -90), South to Left is +90 (180 to 270), Right to
                // Left is -180 (90 to -90).
                if (Direction.Equals("North"))
                {
                    transform.Rotate(0, -90, 0);
                    Direction = "Left";
                }
                if (Direction.Equals("South"))
                {
                    transform.Rotate(0, 90, 0);
                    Direction = "Left";
                }
                if (Direction.Equals("Right"))
                {
                    transform.Rotate(0, -180, 0);
                    Direction = "Left";
                }
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
                transform.Translate(Vector3.forward * 20f * Time.deltaTime);
            }

            // Horizontal release clears the left latch. The same test follows the right move to
            // clear the right latch.
            if (InputManager.HAxisRaw() == 0)
            {
                DisableKeyLEFT = 0;
            }

            // Clears up and right but leaves down, so a vertical press that latches down later
            // this frame still takes over.
            if (InputManager.HAxisRaw() < 0)
            {
                DisableKeyUP = 0;
                DisableKeyLEFT = 1;
                DisableKeyRIGHT = 0;
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
            }

            // Right move, mirroring the left one: each turn sets Direction to "Right", which no
            // later check tests, so only one rotation can fire.
            if (InputManager.HAxis() > 0 && DisableKeyRIGHT == 1)
            {
                // North to Right is +90, South to Right is -90 (180 to 90), Left to Right is +180
                // (-90 to 90).
                if (Direction.Equals("North"))
                {
                    transform.Rotate(0, 90, 0);
                    Direction = "Right";
                }
                if (Direction.Equals("South"))
                {
                    transform.Rotate(0, -90, 0);
                    Direction = "Right";
                }
                if (Direction.Equals("Left"))
                {
                    transform.Rotate(0, 180, 0);
                    Direction = "Right";
                }
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
                transform.Translate(Vector3.forward * 20f * Time.deltaTime);
            }

            // Second horizontal-release check, placed after the right move so the right latch is
            // cleared only once that move has had its chance this frame.
            if (InputManager.HAxisRaw() == 0)
            {
                DisableKeyRIGHT = 0;
            }

            // Clears up and left but not down, which is latched later in the frame by its own raw
            // check.
            if (InputManager.HAxisRaw() > 0)
            {
                DisableKeyUP = 0;
                DisableKeyLEFT = 0;
                DisableKeyRIGHT = 1;
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
            }

            // Down move, checked last of the four moves. It needs a positive smoothed vertical
            // axis and the down latch set on an earlier frame.
            if (InputManager.VAxis() > 0 && DisableKeyDOWN == 1)
            {
                // North to South is 180, Left to South is -90 (270 to 180), Right to South is +90
                // (90 to 180).
                if (Direction.Equals("North"))
                {
                    transform.Rotate(0, 180, 0);
                    Direction = "South";
                }
                if (Direction.Equals("Left"))
                {
                    transform.Rotate(0, -90, 0);
                    Direction = "South";
                }
                if (Direction.Equals("Right"))
                {
                    transform.Rotate(0, 90, 0);
                    Direction = "South";
                }
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
                transform.Translate(Vector3.forward * 20f * Time.deltaTime);
            }

            // Vertical release clears the down latch. The earlier vertical-release check cleared
            // only the up latch.
            if (InputManager.VAxisRaw() == 0)
            {
                DisableKeyDOWN = 0;
            }

            // Last raw check, so it clears all other latches. If the vertical axis is held
            // positive together with a horizontal axis, down wins the latch and the hero walks
            // south from the next frame.
            if (InputManager.VAxisRaw() > 0)
            {
                DisableKeyUP = 0;
                DisableKeyDOWN = 1;
                DisableKeyLEFT = 0;
                DisableKeyRIGHT = 0;
                toWalk = 1;
                anim.SetInteger("IsWalk", toWalk);
            }
        }

        // Polled every frame with no reset in this method, so DestroyFinale is called again on
        // each frame the flag stays at 1.
        if (UI_Game.DestroyFinal == 1)
        {
            DestroyFinale();
        }

        
    }
}
