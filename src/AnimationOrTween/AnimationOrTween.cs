namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the tween should play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, with Toggle at zero between them.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Condition used to determine if a tween should be disabled after it plays.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Values line up with Direction: -1 reverse, 1 forward, 0 neither.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Condition that determines if an object should be enabled or disabled,
	/// changed based on the direction the tween plays.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// How the tween is activated
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Unity stores enum fields as integers, so renumbering these changes triggers already
		/// saved on components.
		/// </summary>
		OnClick = 0,
		OnHover = 1,		// Enabled based on hover state
		OnPress = 2,		// Enabled based on press state
		OnHoverTrue = 3,	// Enabled only when hover becomes true
		OnHoverFalse = 4,	// Enabled only when hover becomes false
		OnPressTrue = 5,	// Enabled only when press becomes true
		OnPressFalse = 6,	// Enabled only when pressed becomes false
		OnActivate = 7,		// Based on the active state
		OnActivateTrue = 8,	// Enabled only when the active state becomes true
		OnActivateFalse = 9,// Enabled only when the active state becomes false
		OnDoubleClick = 10,	// Activates on double click
		OnSelect = 11,		// Activates on an "is selected" boolean state
		OnSelectTrue = 12,	// Activates on when an object becomes selected
		OnSelectFalse = 13,	// Activates on when an object no longer selected
	}
}
