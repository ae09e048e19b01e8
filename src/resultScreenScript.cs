/*
 * Shows the result screen with refreshed adverts and laid-out buttons, and saves a photo of the
 * dressed scene. takePicture hides the interface, then Update advances one stage per frame:
 * capture, wait for the file, move it into the gallery folder, and ask the gallery to refresh.
 * Alongside these stages, a camera flash fades out.
 */
using System.IO;
using System;
using UnityEngine;

public class resultScreenScript : MonoBehaviour {

    public GameObject _interface;
    public GameObject moreGames;
    public GameObject menuBut;
    public GameObject saveBut;
    public GameObject selrimex;
    public dressUnitScript dress;

    public advertScript advert1;
    public advertScript advert2;
    public advertScript advert3;

    public tk2dSprite cameraFlash;
    public string photoFileName = "Pic";
    private Color alpha = Color.white;

    private string fileName;
    /// <summary>
    /// These flags form a sequence; the else-if chain in Update runs at most one stage per frame,
    /// in the order doTakeScreenShot, retrieveScreen, moveImage, refreshGallery.
    /// </summary>
    private bool doTakeScreenShot;
    private bool retrieveScreen;
    private bool moveImage;
    private bool refreshGallery;
	// Use this for initialization
	void Start () {
        this.gameObject.SetActive(false);
	}

    public void init() {
        dress.reload();
        this.gameObject.transform.position = Vector3.zero;
        cameraFlash.gameObject.SetActive(false);
        _interface.SetActive(true);
        advert1.refreshAdvert();
        advert2.refreshAdvert();
        advert3.refreshAdvert();
        selrimex.transform.position = new Vector3(0, pixelPerfectScript.screenCamHeight * 0.43f);
        menuBut.transform.position = new Vector3(-pixelPerfectScript.screenCamWidth * 0.31f, pixelPerfectScript.screenCamHeight * Main.bottomLimit);
        saveBut.transform.position = new Vector3(pixelPerfectScript.screenCamWidth * 0.0f, pixelPerfectScript.screenCamHeight * Main.bottomLimit);
        moreGames.transform.position = new Vector3(pixelPerfectScript.screenCamWidth * 0.31f, pixelPerfectScript.screenCamHeight * Main.bottomLimit);
    }
	// Update is called once per frame
	void Update () {
        if(doTakeScreenShot) {
            // Capture waits until the interface is inactive, so the buttons stay out of the
            // picture.
            if(!_interface.activeSelf) {
                System.DateTime t = DateTime.Now;
                // Fields are not zero-padded, so second 7 appears as _7 rather than _07.
                fileName = photoFileName + "_" + t.Day + "_" + t.Month + "_" + t.Year + "-" + t.Hour + "_" + t.Minute + "_" + t.Second + ".jpg";
                Application.CaptureScreenshot(fileName);
            
                doTakeScreenShot = false;
                retrieveScreen = true;
            }
        } else if(retrieveScreen) {

            // The screenshot file appears only later, so this stage polls each frame until it
            // exists under persistentDataPath.
            string filePath = Application.persistentDataPath + "/" + fileName;
            if(File.Exists(filePath)) {
                _interface.SetActive(true);
                cameraFlash.gameObject.SetActive(true);
                // The flash starts fully opaque and is faded by the block at the end of Update.
                alpha.a = 1.0f;
                cameraFlash.color = alpha;
                soundHandler.myInstance.playSound(soundHandler.myInstance.cameraSnap);
                retrieveScreen = false;
                moveImage = true;
            }
        } else if(moveImage) {
            string filePath = Application.persistentDataPath + "/" + fileName;
            string galleryPath = AVAndroidInterface.getGaleryUrl();
            // When the gallery folder is missing it is created here, and the move is retried on
            // the next frame.
            if(Directory.Exists(galleryPath)) {
                moveImage = false;
                File.Move(filePath, galleryPath + "/" + fileName);
                refreshGallery = true;
            } else {
                Directory.CreateDirectory(galleryPath);
            }
        } else if(refreshGallery) {
            string newFilePath = System.IO.Path.Combine(AVAndroidInterface.getGaleryUrl(), fileName);
            // Waits until the moved file exists before asking the gallery to index it.
            if(File.Exists(newFilePath)) {
                refreshGallery = false;
                AVAndroidInterface.refreshGallery(fileName);
            } 
        }

        // Drops the flash alpha by 0.04 per frame, about 25 frames from full, and hides it once
        // alpha goes below zero.
        if(alpha.a > 0) {
            alpha.a -= 0.04f;
            cameraFlash.color = alpha;
            if(alpha.a < 0) {
                cameraFlash.gameObject.SetActive(false);
            }
        }
	}

    public void takePicture() {
        doTakeScreenShot = true;
        _interface.SetActive(false);
    }
}
