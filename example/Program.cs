// Plays the game from typed input: each line is one frame, or N frames with a leading count N,
// holding the keys it names; `click NAME` clicks the object named NAME. After each line it prints
// the running scene, the text of each Text and the Player's position.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

SceneManager.buildList = Scenes.buildList;
Engine.Open("Main");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null) {
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int frames = words.Length > 0 && int.TryParse(words[0], out var count) ? count : 1;
    var click = words.Length == 2 && words[0] == "click" ? words[1] : null;
    var keys = words.Where(w => Enum.IsDefined(typeof(KeyCode), w)).Select(Enum.Parse<KeyCode>).ToList();
    for (int i = 0; i < frames && !Engine.quit; i++) Engine.Step(keys, click);
    var texts = Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.text);
    var player = GameObject.FindGameObjectsWithTag("Player").Select(p => $"player {p.transform.position.x:0.00} {p.transform.position.y:0.00}");
    Console.WriteLine(string.Join(" | ", texts.Concat(player).Prepend(SceneManager.GetActiveScene().name)));
}
