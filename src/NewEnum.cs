/// <summary>
/// Shared enums for movement and joystick directions, entity and hero states, item kinds,
/// currencies and in-game item IDs.
/// </summary>
public enum TDirection
{
	UP,
	RIGHT,
	DOWN,
	LEFT,
	IDLE
}

public enum TJoyStick4Way
{
	UP,
	RIGHT,
	DOWN,
	LEFT,
	NORMAL
}

public enum TJoyStick8Way
{
	/// <summary>
	/// Values run counterclockwise from LEFT at 0, one step per 45 degrees, so RIGHT sits opposite
	/// at 4 and NORMAL takes 8.
	/// </summary>
	RIGHT = 4,
	UP_RIGHT = 5,
	UP = 6,
	UP_LEFT = 7,
	LEFT = 0,
	DOWN_LEFT = 1,
	DOWN = 2,
	DOWN_RIGHT = 3,
	NORMAL = 8
}

public enum EntityType
{
	PLAYER,
	MONSTER,
	HERO
}

public enum EntityStage
{
	MOVING,
	DYING,
	DEAD
}

public enum HeroState
{
	ALIVE,
	DYING,
	FREEDING,
	GODIE,
	DEAD}
;

public enum ItemType
{
	CHARACTER,
	BOOM,
	ITEM,
	EFFECT
}

public enum MonsterType
{
	EASY,
	NORMAL,
	HARD
}

public enum ItemStaticID
{
	KIM,
	CLOCK
}

public enum Money{COIN,GEM}

public enum CURRENTCY_Type
{
	COIN,
	GEM
}

public enum GameItemType
{
	/// <summary>
	/// NONE is set to 50 so it stays apart from the item values 0 to 12.
	/// </summary>
	NONE = 50,
	OWL = 0,
	BOOST_RED = 1,
	GOLD_BAG = 2,
	MANA = 3,
	PANDA = 4,
	BOOST_BLUE = 5,
	NEEDLE = 6,
	KEY = 7,
	GOLD = 8,
	BIRD = 9,
	CLOCK = 10,
	GHOST = 11,
	BUBBLE = 12
}
