// The start: the host's part, one scene in code played through the engine stand-in.
using Brabedor.GameUtils;
using UnityEngine;
using UnityEngine.UI;

T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
// Runs seconds × 10 frames of 0.1 s each, so Play(1) gives 10 frames and Play(4) gives 40.
void Play(float seconds) { for (int i = 0; i < seconds * 10; i++) Scene.PlayFrame(0.1f); }

Sprite sprite = new Sprite { texture = new Texture() };
// GMS.Awake has already run, and it keeps this GMS as GMS.instance because it is the only one in
// the scene.
Add<GMS>("GMS").manager = Add<GameManager>("Main Camera");
Outlord player = Add<Outlord>("Player");
player.isLocal = true;
player.playerName = "Player";
Outlord bot = Add<Outlord>("Bot");
bot.playerName = "Bot";
bot.tag = "OutlordBot";
bot.gameObject.layer = 8;
bot.transform.position = new Vector3(0, 0, 10);
bot.gameObject.AddComponent<Rigidbody>();
// The default radius is 0.5, so a ray straight down z meets this sphere at z 9.5.
bot.gameObject.AddComponent<SphereCollider>();
// The rifle's object gets an AudioSource before the Weapon is added.
Weapon rifle = Add<AudioSource>("Rifle").gameObject.AddComponent<Weapon>();
rifle.weaponIcon = sprite;
rifle.layerMask = 1 << 8;
rifle.baseDamage = 25;
rifle.ammoClip = 30;
// The trigger collider stays on layer 0, outside the mask, so the rifle's own shots pass through
// it.
rifle.triggerCollider = rifle.gameObject.AddComponent<SphereCollider>();
rifle.hitEffectPrefab = new GameObject("Hit Effect");

InventoryItem item = Add<InventoryItem>("Weapon Item");
item.nameText = item.gameObject.AddComponent<Text>();
item.hotkeyText = item.gameObject.AddComponent<Text>();
item.itemImage = item.gameObject.AddComponent<Image>();
InventoryPanel inventory = Add<InventoryPanel>("Inventory");
inventory.weaponInvItemPrefab = item.gameObject;
inventory.weaponPanel = new GameObject("Weapons");
NotificationItem note = Add<NotificationItem>("Notification");
note.notificationText = note.gameObject.AddComponent<Text>();
NotificationPanel notifications = Add<NotificationPanel>("Notifications");
notifications.notificationItemPrefab = note.gameObject;
RectTransform fill = Add<RectTransform>("Health Fill");
fill.sizeDelta = new Vector2(200, 20);
HealthBar healthBar = Add<HealthBar>("Health Bar");
healthBar.healthFill = fill;
EndGameUI endGame = Add<EndGameUI>("End Game");
endGame.endMessage = endGame.gameObject.AddComponent<Text>();

player.gameObject.AddComponent<SpriteRenderer>().sprite = sprite;
player.gameObject.AddComponent<LitSpriteRenderer>();
Add<MeshRenderer>("Tile Map").gameObject.AddComponent<TileMap>().mapTexture = new Texture();
Spawner spawner = Add<Spawner>("Spawner");
spawner.spawnPrefabs = new[] { new GameObject("Crate") };
spawner.numToSpawn = 3;
spawner.timeBetweenSpawns = 1;
spawner.distRadius = 5;
Projectile bullet = Add<Projectile>("Bullet");
bullet.splashPrefab = new GameObject("Splash");

// Ten frames run, so every component added so far has had its Start and some Updates before the
// pickup.
Play(1);
rifle.OnPickup(player, player.gameObject);
InventoryPanel.instance.AddWeapon(rifle.name, rifle.weaponIcon);
Object.Destroy(item.gameObject); // the prefab, so that the scene holds only its copy
// The prefab's item is gone, so the earliest live InventoryItem is the copy AddWeapon made.
InventoryItem slot = Object.FindObjectOfType<InventoryItem>();
Debug.Log("Inventory slot " + slot.hotkeyText.text + ": " + slot.nameText.text);
rifle.OnFire(new Vector2(0, 10));
Debug.Log("Bot health: " + bot.health + ", speed " + bot.GetComponent<Rigidbody>().velocity.z);
// The Wall object keeps the tag "Untagged". SendMessage calls OnTriggerEnter2D on every component
// of the bullet that has one.
bullet.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Wall"));
// The cast uses Object's implicit bool, which is false once the bullet is destroyed.
Debug.Log("Bullet still flying: " + (bool)bullet);
notifications.AddNotification("Bot hit", 2);
// This removes the prefab for the same reason as the item above, so the lookup below finds the
// copy.
Object.Destroy(note.gameObject);
Debug.Log("Notification: " + Object.FindObjectOfType<NotificationItem>().notificationText.text);
healthBar.UpdateHealth(bot.health);
Debug.Log("Health bar width: " + fill.sizeDelta.x);
// This plays four seconds of scene time, enough for the timed calls and delayed Destroys set so
// far to come due.
Play(4);
endGame.EndGame("Game over");
Debug.Log("End message: " + endGame.endMessage.text);
