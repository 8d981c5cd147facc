/*
 * Lecture holds one briefing page, a desk object plus localized caption and text read in the
 * current language; Briefing groups an environment index, three figure indices and the lectures
 * BriefingCamera steps through in order.
 */
using UnityEngine;

public class Lecture
{
    private LocalizedText _caption;
    private LocalizedText _text;

    public DESK_OBJECT deskObject = DESK_OBJECT.NO;

    /// <summary>
    /// The plain-string form puts the same string in all nine language slots, so it shows whatever
    /// the language.
    /// </summary>
    public Lecture(DESK_OBJECT deskObject, string caption, string text)
    {
        this.deskObject = deskObject;
		this._caption = new LocalizedText(caption,caption,caption,caption,caption,caption,caption,caption,caption);
		this._text = new LocalizedText(text,text,text,text,text,text,text,text,text);
    }
	
    public Lecture(DESK_OBJECT deskObject, LocalizedText caption, LocalizedText text)
    {
        this.deskObject = deskObject;
		this._caption = caption;
		this._text = text;
    }

	/// <summary>
	/// The language is read on each access, so switching language changes the text on the next
	/// read.
	/// </summary>
	public string caption { get { return _caption.values[(int)Localization_APvDZ.language]; } }
	public string text { get { return _text.values[(int)Localization_APvDZ.language]; } }
}

public class Briefing
{
    public int environmentID;

    public Lecture[] lectures;

    /// <summary>
    /// StartBriefing activates a figure only when this value is non-negative, and then uses it as
    /// an index into the matching object array.
    /// </summary>
    public LECTURER lecturer = LECTURER.NO;
    public LISTENER_1 listener_1 = LISTENER_1.NO;
    public LISTENER_2 listener_2 = LISTENER_2.NO;

    public Briefing(int environmentID, LECTURER lecturer, LISTENER_1 listener_1, LISTENER_2 listener_2, Lecture[] lectures)
    {
        this.environmentID = environmentID;

        this.lecturer = lecturer;
        this.listener_1 = listener_1;
        this.listener_2 = listener_2;
		
		this.lectures = lectures;
    }
}
