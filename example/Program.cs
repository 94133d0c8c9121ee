/*
 * The start: plays the engine's part for one pass through the game. It makes the objects a scene
 * would, wires their serialized fields, sends Start, then runs a scripted handful of frames with
 * input set, printing the game's own log lines and the active scene as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

List<GameObject> scene = new List<GameObject>();
// Quitting is answered by every live object of the scene, shown or hidden.
Application.quitting += () => scene.Where(obj => !obj.IsDestroyed()).ToList().ForEach(obj => obj.SendMessage("OnApplicationQuit"));

// Sign-up scene, then sign-in scene.
SceneManager.LoadScene(1);
Make("SignUp").AddComponent<Register>().SetField("register_username", Field("sebastian"))
    .SetField("register_password", Field("beacon")).SetField("register_phoneNumber", Field("(512) 345-6789")).SignUp();
Show("signed up");
InputField password = Field("lighthouse");
Login login = Make("SignIn").AddComponent<Login>().SetField("login_Username", Field("sebastian")).SetField("login_Password", password);
login.SignIn();
Show("wrong password");
password.text = "beacon";
login.SignIn();
Show("signed in");
Make("Menu").AddComponent<NewGame>().StartNewGame();
Show("new game");

// The first level: the player, a key, a locked gate and an enemy.
scene.Clear();
PlayerDataSO playerData = ScriptableObject.CreateInstance<PlayerDataSO>();
KeyListSO keys = ScriptableObject.CreateInstance<KeyListSO>();
EnemyDataSO enemyData = ScriptableObject.CreateInstance<EnemyDataSO>();
(enemyData.enemyHealth, enemyData.attackSpeed) = (100, 0.1f);
Make("Camera", null, "MainCamera").AddComponent<Camera>();

GameObject player = Make("Player");
player.AddComponent<Rigidbody2D>();
player.AddComponent<Animator>();
GameObject body = Make("Body", player, "Player");
Collider2D bodyCollider = body.AddComponent<Collider2D>();
PlayerMovement movement = body.AddComponent<PlayerMovement>();
(movement.playerData, movement.startPosition) = (playerData, ScriptableObject.CreateInstance<PlayerVectorValuesSO>());
GameObject playerHealth = Make("PlayerHealth", player, "PlayerHealth");
Collider2D playerHealthCollider = playerHealth.AddComponent<Collider2D>();
playerHealth.AddComponent<PlayerHealth>().SetField("healthSlider", Make("Bar").AddComponent<Slider>())
    .SetField("gradient", new Gradient()).SetField("fill", Make("Fill").AddComponent<Image>()).playerData = playerData;
GameObject weapon = Make("Weapon", player, "PlayerAttack");
weapon.AddComponent<PlayerAttack>();

GameObject key = Make("Key");
key.transform.position = new Vector3(1f, 0f, 0f);
key.AddComponent<KeyBehavior>().SetField("keyName", KeyListSO.KeyName.Level_1_Key).SetField("list", keys);

GameObject gate = Make("Gate");
gate.transform.position = new Vector3(2f, 0f, 0f);
gate.AddComponent<AudioSource>();
GateUnlocked lockedGate = gate.AddComponent<GateUnlocked>().SetField("requireKey", KeyListSO.KeyName.Level_1_Key).SetField("list", keys);
(lockedGate.gateToCheck, lockedGate.gateAnimator) = (gate, gate.AddComponent<Animator>());

GameObject enemy = Make("Enemy");
enemy.transform.position = new Vector3(3f, 0f, 0f);
enemy.AddComponent<NavMeshAgent>();
enemy.AddComponent<Animator>();
GameObject enemyHealth = Make("EnemyHealth", enemy, "EnemyHealth");
Collider2D enemyCollider = enemyHealth.AddComponent<Collider2D>();
Make("Bar", enemyHealth).AddComponent<Slider>();
enemyHealth.AddComponent<EnemyHealth>().SetField("gradient", new Gradient()).SetField("fill", Make("Fill").AddComponent<Image>())
    .SetField("offset", new Vector3(0f, 1f, 0f)).enemyData = enemyData;
Make("Legs", enemy).AddComponent<EnemyMovement>().SetField("enemyData", enemyData).SetField("target", player.transform);
GameObject claws = Make("Claws", enemy);
claws.AddComponent<EnemyAttack>().SetField("enemyData", enemyData);
Frame("Start");

// Walk right to the key and take it, then on to the gate and open it.
Input.SetAxis("Horizontal", 1f);
WalkTo(key);
key.SendMessage("OnTriggerEnter2D", bodyCollider);
PressZ();
WalkTo(gate);
gate.SendMessage("OnCollisionStay2D", new Collision2D(body));
PressZ();
Input.SetAxis("Horizontal", 0f);
Step();
Show($"gate open: {lockedGate.gateAnimator.GetBool("IsTrigger")}");

// Swing at the enemy until it falls, while it claws back.
while (!enemy.IsDestroyed())
{
    Input.Press(KeyCode.Space);
    weapon.SendMessage("OnTriggerEnter2D", enemyCollider);
    claws.SendMessage("OnTriggerStay2D", playerHealthCollider);
    Step();
    Input.Release(KeyCode.Space);
    Step();
}
Show($"enemy destroyed, player health {playerData.health}");

Make("Menu").AddComponent<QuitGame>().Quit();
Show($"quit: keys held {keys.keyList.Count}");

GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
{
    GameObject obj = new GameObject(name) { tag = tag };
    obj.transform.parent = parent?.transform;
    scene.Add(obj);
    return obj;
}

InputField Field(string text)
{
    InputField field = Make("Field").AddComponent<InputField>();
    field.text = text;
    return field;
}

// Sends a message to every live, shown object of the scene.
void Frame(string message)
{
    foreach (GameObject obj in scene.Where(obj => !obj.IsDestroyed() && obj.activeInHierarchy).ToList())
    {
        obj.SendMessage(message);
    }
}

// One frame: a physics step, then Update.
void Step()
{
    Frame("FixedUpdate");
    Frame("Update");
    Input.NextFrame();
}

void WalkTo(GameObject target)
{
    while (player.transform.position.x < target.transform.position.x)
    {
        Step();
    }
    Show($"player at x {player.transform.position.x:0.00}");
}

void PressZ()
{
    Input.Press(KeyCode.Z);
    Step();
    Input.Release(KeyCode.Z);
    Step();
}

void Show(string what) => Console.WriteLine($"[scene {SceneManager.GetActiveScene().buildIndex}] {what}");
