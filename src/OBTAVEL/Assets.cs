/*
 * Names the game's scenes and its audio stream groups. Scenes start with None at 0, so each
 * scene's number is its place in the list. Inserting or reordering entries changes the numbers of
 * every entry after the change.
 */
namespace OBTAVEL
{
    public enum Scenes
    {
        None, PurchaseMeNew, HomeADSBox, OBTAVEL_Splash, Intro, RateMeScene, MainMenu,
        PlayGround_Meteor, PlayGround_Water, PlayGround_Ice, PlayGround_Fire, PlayGround_Stone,
        Fight_Meteor, Fight_Water, Fight_Ice, Fight_Fire, Fight_Stone,
        PlaygroundRoad, PlaygroundSky, PlayGroundSpace, RoadMylt, AllFight,
        DressUp, DressOff,
        GameRefillSliceIce, GameRefillPipes, GameRefillWires, GameRefillMirrors, GameRefillSliceRock,
        FightSuper_Fire, FightSuper_Ice, FightSuper_Meteor, FightSuper_Water, FightSuper_Stone,
        CatScene1, CatScene2, CatScene3, CatScene4, CatScene3_1
    }

    public enum StreamGroup { FX, VOICE, MUSIC }
}
