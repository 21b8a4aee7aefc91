using System.Collections.Generic;

/// <summary>
/// The CDNs that serve the asset bundles, in the order of the bundle URL sources 1 to 3; a source
/// saved from the backend replaces its default.
/// </summary>
public static class AssetBundleConfig {

	public static List<string> CDN_URLS = new List<string> {
		"http://cdn1.studio.example/bundles/",
		"http://cdn2.studio.example/bundles/",
		"http://cdn3.studio.example/bundles/"
	};
}
