/// <summary>
/// Two enums: whether a camera capture is a thumbnail or a full size photo, and whether it is saved
/// as JPG or PNG.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}

public enum AndroidCameraImageFormat {
	JPG,
	PNG
}
