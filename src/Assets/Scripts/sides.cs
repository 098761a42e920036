/// <summary>
/// Lists six directions: top, bottom, front, back, left, right.
/// </summary>
[System.Serializable]
public enum sides {
	Top,
	Bottom,
	Front,
	Back,
	Left,
	Right
}
