/*
 * Pairs four driver parts (body, face, helmet and flag), each with a transform, an array of
 * texture names, a current texture name and a SkinnedMeshRenderer field.
 */
using UnityEngine;

public class DriverSelector2 : MonoBehaviour 
{
  public Transform body;
  public string[] body_textures;
  public Transform face;
  public string[] face_textures;  
  public Transform helmet;
  public string[] helmet_textures;  
  public Transform flag;
  public string[] flag_textures;  

  string current_body_texture;
  string current_face_texture;
  string current_helmet_texture;
  string current_flag_texture;

  SkinnedMeshRenderer bodyMesh;
  SkinnedMeshRenderer faceMesh;
  SkinnedMeshRenderer helmetMesh;
  SkinnedMeshRenderer flagMesh;


  // Use this for initialization
  void Start() 
  {

  }

  /// <summary>
  /// Change and its face, helmet and flag variants have empty bodies, and each of the four
  /// TextureNextTo helpers returns an empty string whatever name it is given.
  /// </summary>
  public void Change() 
  {

  }

  public void ChangeFace() 
  {

  }

  public void ChangeHelmet() 
  {

  }

  public void ChangeFlag() 
  {

  }

  private string getBodyTextureNextTo(string name) 
  {
    return string.Empty;
  }

  private string getHelmetTextureNextTo(string name) 
  {
    return string.Empty;
  }

  private string getFaceTextureNextTo(string name) 
  {
    return string.Empty;
  }

  private string getFlagTextureNextTo(string name) 
  {
    return string.Empty;
  }

  private void OnUserDataChanged()
  {

  }
}
