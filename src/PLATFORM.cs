/// <summary>
/// Build platforms. IPHONE and ANDROID are the mobile builds (no save protection), the lower-case
/// names are store flavours that change the credits, STANDALONE is this build.
/// </summary>
public enum PLATFORM
{
	IPHONE,
	ANDROID,
	android,
	amazon,
	nokia,
	winphone,
	yandex,
	STANDALONE,
}
