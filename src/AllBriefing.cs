using UnityEngine;

/// <summary>
/// The briefings: for each location, one per level (0-14) and, at 15, the closing briefing shown
/// before the next location's first level.
/// </summary>
public static class AllBriefing
{
	/// <summary>
	/// The lines of a level's lectures, one a lecture; level N has 1 + N % 3 lectures.
	/// </summary>
	static readonly string[] _orders = new string[] {
		"Today's subject: {0}.",
		"Take aim, shoot, and mind your reload.",
		"Do not let them reach the fertilizers!",
	};

	public static Briefing[,] list = Build();

	/// <summary>
	/// Each briefing stands in the location's environment with its listeners. A level's first
	/// lecture puts one board object on the desk, taken in DESK_OBJECT order over the levels.
	/// </summary>
	static Briefing[,] Build()
	{
		Briefing[,] briefings = new Briefing[3, 16];
		for (int location = 0; location < 3; location++)
		{
			for (int level = 0; level < 15; level++)
			{
				string caption = "Location " + (location + 1) + ", level " + (level + 1);
				DESK_OBJECT desk = (DESK_OBJECT)((location * 15 + level) % (int)DESK_OBJECT.TOTAL);
				Lecture[] lectures = new Lecture[1 + level % 3];
				for (int i = 0; i < lectures.Length; i++)
					lectures[i] = new Lecture(i == 0 ? desk : DESK_OBJECT.NO, caption, string.Format(_orders[i], Name(desk)));
				briefings[location, level] = new Briefing(location, LECTURER.CARROT, (LISTENER_1)location, (LISTENER_2)location, lectures);
			}
			string done = "Location " + (location + 1) + " cleared";
			briefings[location, 15] = new Briefing(location, LECTURER.CARROT, LISTENER_1.NO, LISTENER_2.NO, new Lecture[] {
				new Lecture(DESK_OBJECT.NO, done, "Well done! Location " + (location + 1) + " is ours."),
				new Lecture(DESK_OBJECT.NO, done, location < 2 ? "Next stop: location " + (location + 2) + "." : "The dead are beaten. Thank you!"),
			});
		}
		return briefings;
	}

	/// <summary>
	/// HEAVY_INFANTRY reads "heavy infantry".
	/// </summary>
	static string Name(DESK_OBJECT desk)
	{
		return desk.ToString().ToLower().Replace('_', ' ');
	}
}
