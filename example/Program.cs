// The start: does the Unity player's part and no more. It starts the game's assembly, loads the
// first scene, builds that scene's objects as its scene file would, and runs frames for a few
// seconds of game time. What happens is printed by the game's own logs.
using UnityEngine;
using UnityEngine.SceneManagement;
using OBTAVEL.ADS;

Player.Start(typeof(ManagerGoogle).Assembly);
SceneManager.LoadScene("MainMenu");

var ads = new GameObject("Ads");
ads.AddComponent<StandInAdNetwork>();
ads.AddComponent<AdsManager>();

var splash = new GameObject("Warning");
var land = new GameObject("WarningLand");
var port = new GameObject("WarningPort");
land.transform.parent = splash.transform;
port.transform.parent = splash.transform;
var warning = splash.AddComponent<Warning>();
warning.warningLand = land;
warning.warningPort = port;

new GameObject("HWADBanner").AddComponent<HWADBanner>().bannerType = HWADBanner.BannerType.Botom;

for(int frame = 0; frame < 120; frame++) { Player.Frame(1 / 30f); }
