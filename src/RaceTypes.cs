// The types that only the EventArgs name; the gameplay that uses them lies beyond this code.
public enum Lane { Middle }

public enum PoolObj { }

public enum ThemeId { }

public enum GameDirection { }

public enum GameShots { }

public class Tutorial
{
	public enum TutorialState { }
	public enum TutorialStep { }
}
