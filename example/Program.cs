using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the game through as a user would: Play on the menu, one shot a level and a boss stage, the
// final bugs, then Menu. The stand-in prints each scene loaded, each sound and each log.
Host.BuildScene = Scenes.Build;
Host.Start("Menu");
Host.Frame();
Click<Play>();
Host.Frame();
while (SceneManager.GetActiveScene().name != "Merci")
{
    string scene = SceneManager.GetActiveScene().name;
    Bird bird = Object.FindObjectsOfType<Bird>()[0];
    Host.MouseDown(bird.gameObject);
    Host.MoveMouse(new Vector3(50, 250));
    Host.Frame();
    Host.MouseUp();
    Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
    if (enemies.Length > 0)
    {
        Hit(bird, enemies[0].gameObject);
        Host.Contact(bird.gameObject, Object.FindObjectsOfType<Ground>()[0].gameObject, new Vector2(0, 1));
        // Nothing holds the bird up, so the host lays it on the ground.
        bird.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        bird.GetComponent<Rigidbody2D>().gravityScale = 0;
    }
    else
    {
        Hit(bird, Object.FindObjectsOfType<Boss>()[0].gameObject);
        Hit(bird, Object.FindObjectsOfType<Eye>()[0].gameObject);
    }
    while (SceneManager.GetActiveScene().name == scene)
    {
        Host.Frame();
    }
}
for (int frame = 0; frame < 180; frame++)
{
    Host.Frame();
}
Click<Menu>();
Host.Frame();

static void Click<T>() where T : Component
{
    Host.MouseDown(Object.FindObjectsOfType<T>()[0].gameObject);
    Host.MouseUp();
}

// Lets the bird fly until it reaches the target, then reports their contact.
static void Hit(Bird bird, GameObject target)
{
    while (bird.transform.position.x < target.transform.position.x)
    {
        Host.Frame();
    }
    Host.Contact(target, bird.gameObject, new Vector2(1, 0));
}
