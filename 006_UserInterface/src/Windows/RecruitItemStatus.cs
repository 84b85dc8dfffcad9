
namespace UserInterface.Windows {
	/// <summary>
	/// Items of recruit
	/// </summary>
	public enum RecruitItemStatus
	{
		LOCK, // Not open
		GREEN,  
		BLUE,  
        IDLE,
	}
}
