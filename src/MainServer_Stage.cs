using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using BackEnd;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// All stage widgets are wired as separate fields, so each stage's Text, Image, Shadow and Outline
/// must be assigned before Start runs, or the lighting chain stops at the first missing reference.
/// </summary>
public class MainServer_Stage : MonoBehaviour
{
    //메인 Server
    [HideInInspector]
    public MainServer_Chr mainServer_Chr;
    //선택 창 Server
    [HideInInspector]
    public Main_Server_Chr_Select main_Server_Chr_Select;

    #region Stage 1 Object ///////////////////////////////////////////////////////////////////

    //Stage 1 Icon
    [HideInInspector]
    public Image stage1_Icon;

    //Stage 1 BestTimer Text
    [HideInInspector]
    public Text stage1_BestTime;

    //Stage 1 Floor Text
    public Text stage1_floor;
    #endregion

    #region Stage 2 Object ///////////////////////////////////////////////////////////////////

    //Stage 2 Shadow
    [HideInInspector]
    public Shadow stage2_Start_Shadow;
    //Stage 2 Outline
    [HideInInspector]
    public Outline stage2_Floor_Outline;

    //Stage 2 버튼
    [HideInInspector]
    public Image stage2_button;
    
    //Stage 2 진행도 외곽선
    [HideInInspector]
    public Image stage2_Outline;
    //Stage 2 진행도 내용물
    [HideInInspector]
    public Image stage2_Innder;

    //Stage 2 아이콘
    [HideInInspector]
    public Image stage2_Icon;

    //Stage 2 현재 진행도 Text
    [HideInInspector]
    public Text stage2_floor;
    //Stage 2 목표 진행도 Text
    [HideInInspector]
    public Text stage2_Start;

    //Stage 2 최고 기록 Text
    [HideInInspector]
    public Text stage2_BestTime;

    #endregion

    #region Stage 3 Object ///////////////////////////////////////////////////////////////////

    //Stage 3 Shadow
    [HideInInspector]
    public Shadow stage3_Start_Shadow;
    //Stage 3 Outline
    [HideInInspector]
    public Outline stage3_Floor_Outline;

    //Stage 3 버튼
    [HideInInspector]
    public Image stage3_button;

    //Stage 3 진행도 외곽선
    [HideInInspector]
    public Image stage3_Outline;
    //Stage 3 진행도 내용물
    [HideInInspector]
    public Image stage3_Innder;

    //Stage 3 아이콘
    [HideInInspector]
    public Image stage3_Icon;

    //Stage 3 현재 진행도 Text
    [HideInInspector]
    public Text stage3_floor;
    //Stage 3 목표 진행도 Text
    [HideInInspector]
    public Text stage3_Start;

    //Stage 3 최고 기록 Text
    [HideInInspector]
    public Text stage3_BestTime;
    #endregion
    #region Stage 4 Object ///////////////////////////////////////////////////////////////////

    //Stage 4 Shadow
    [HideInInspector]
    public Shadow stage4_Start_Shadow;
    //Stage 4 Outline
    [HideInInspector]
    public Outline stage4_Floor_Outline;

    //Stage 4 버튼
    [HideInInspector]
    public Image stage4_button;

    //Stage 4 진행도 외곽선
    [HideInInspector]
    public Image stage4_Outline;
    //Stage 4 진행도 내용물
    [HideInInspector]
    public Image stage4_Innder;

    //Stage 4 아이콘
    [HideInInspector]
    public Image stage4_Icon;

    //Stage 4 현재 진행도 Text
    [HideInInspector]
    public Text stage4_floor;
    //Stage 4 목표 진행도 Text
    [HideInInspector]
    public Text stage4_Start;

    //Stage 4 최고 기록 Text
    [HideInInspector]
    public Text stage4_BestTime;
    #endregion
    #region Stage 5 Object ///////////////////////////////////////////////////////////////////

    //Stage 5 Shadow
    [HideInInspector]
    public Shadow stage5_Start_Shadow;
    //Stage 5 Outline
    [HideInInspector]
    public Outline stage5_Floor_Outline;

    //Stage 5 버튼
    [HideInInspector]
    public Image stage5_button;

    //Stage 5 진행도 외곽선
    [HideInInspector]
    public Image stage5_Outline;
    //Stage 5 진행도 내용물
    [HideInInspector]
    public Image stage5_Innder;

    //Stage 5 아이콘
    [HideInInspector]
    public Image stage5_Icon;

    //Stage 5 현재 진행도 Text
    [HideInInspector]
    public Text stage5_floor;
    //Stage 5 목표 진행도 Text
    [HideInInspector]
    public Text stage5_Start;

    //Stage 5 최고 기록 Text
    [HideInInspector]
    public Text stage5_BestTime;
    #endregion
    #region Stage 6 Object ///////////////////////////////////////////////////////////////////

    //Stage 6 Shadow
    [HideInInspector]
    public Shadow stage6_Start_Shadow;
    //Stage 6 Outline
    [HideInInspector]
    public Outline stage6_Floor_Outline;

    //Stage 6 버튼
    [HideInInspector]
    public Image stage6_button;

    //Stage 6 진행도 외곽선
    [HideInInspector]
    public Image stage6_Outline;
    //Stage 6 진행도 내용물
    [HideInInspector]
    public Image stage6_Innder;

    //Stage 6 아이콘
    [HideInInspector]
    public Image stage6_Icon;

    //Stage 6 현재 진행도 Text
    [HideInInspector]
    public Text stage6_floor;
    //Stage 6 목표 진행도 Text
    [HideInInspector]
    public Text stage6_Start;

    //Stage 6 최고 기록 Text
    [HideInInspector]
    public Text stage6_BestTime;
    #endregion
    #region Stage 7 Object ///////////////////////////////////////////////////////////////////

    //Stage 7 Shadow
    [HideInInspector]
    public Shadow stage7_Start_Shadow;
    //Stage 7 Outline
    [HideInInspector]
    public Outline stage7_Floor_Outline;

    //Stage 7 버튼
    [HideInInspector]
    public Image stage7_button;

    //Stage 7 진행도 외곽선
    [HideInInspector]
    public Image stage7_Outline;
    //Stage 7 진행도 내용물
    [HideInInspector]
    public Image stage7_Innder;

    //Stage 7 아이콘
    [HideInInspector]
    public Image stage7_Icon;

    //Stage 7 현재 진행도 Text
    [HideInInspector]
    public Text stage7_floor;
    //Stage 7 목표 진행도 Text
    [HideInInspector]
    public Text stage7_Start;

    //Stage 7 최고 기록 Text
    [HideInInspector]
    public Text stage7_BestTime;
    #endregion
    #region Stage 8 Object ///////////////////////////////////////////////////////////////////

    //Stage 8 Shadow
    [HideInInspector]
    public Shadow stage8_Start_Shadow;
    //Stage 8 Outline
    [HideInInspector]
    public Outline stage8_Floor_Outline;

    //Stage 8 버튼
    [HideInInspector]
    public Image stage8_button;

    //Stage 8 진행도 외곽선
    [HideInInspector]
    public Image stage8_Outline;
    //Stage 8 진행도 내용물
    [HideInInspector]
    public Image stage8_Innder;

    //Stage 8 아이콘
    [HideInInspector]
    public Image stage8_Icon;

    //Stage 8 현재 진행도 Text
    [HideInInspector]
    public Text stage8_floor;
    //Stage 8 목표 진행도 Text
    [HideInInspector]
    public Text stage8_Start;

    //Stage 8 최고 기록 Text
    [HideInInspector]
    public Text stage8_BestTime;
    #endregion
    #region Stage 9 Object ///////////////////////////////////////////////////////////////////

    //Stage 9 Shadow
    [HideInInspector]
    public Shadow stage9_Start_Shadow;
    //Stage 9 Outline
    [HideInInspector]
    public Outline stage9_Floor_Outline;

    //Stage 9 버튼
    [HideInInspector]
    public Image stage9_button;

    //Stage 9 진행도 외곽선
    [HideInInspector]
    public Image stage9_Outline;
    //Stage 9 진행도 내용물
    [HideInInspector]
    public Image stage9_Innder;

    //Stage 9 아이콘
    [HideInInspector]
    public Image stage9_Icon;

    //Stage 9 현재 진행도 Text
    [HideInInspector]
    public Text stage9_floor;
    //Stage 9 목표 진행도 Text
    [HideInInspector]
    public Text stage9_Start;

    //Stage 9 최고 기록 Text
    [HideInInspector]
    public Text stage9_BestTime;
    #endregion
    #region Stage 10 Object ///////////////////////////////////////////////////////////////////

    //Stage 10 Shadow
    [HideInInspector]
    public Shadow stage10_Start_Shadow;
    //Stage 10 Outline
    [HideInInspector]
    public Outline stage10_Floor_Outline;

    //Stage 10 버튼
    [HideInInspector]
    public Image stage10_button;

    //Stage 10 진행도 외곽선
    [HideInInspector]
    public Image stage10_Outline;
    //Stage 10 진행도 내용물
    [HideInInspector]
    public Image stage10_Innder;

    //Stage 10 아이콘
    [HideInInspector]
    public Image stage10_Icon;

    //Stage 10 현재 진행도 Text
    [HideInInspector]
    public Text stage10_floor;
    //Stage 10 목표 진행도 Text
    [HideInInspector]
    public Text stage10_Start;

    //Stage 10 최고 기록 Text
    [HideInInspector]
    public Text stage10_BestTime;
    #endregion
    #region Stage 11 Object ///////////////////////////////////////////////////////////////////

    //Stage 11 Shadow
    public Shadow stage11_Start_Shadow;
    //Stage 11 Outline
    public Outline stage11_Floor_Outline;

    //Stage 11 버튼
    public Image stage11_button;

    //Stage 11 진행도 외곽선
    public Image stage11_Outline;
    //Stage 11 진행도 내용물
    public Image stage11_Innder;

    //Stage 11 아이콘
    public Image stage11_Icon;

    //Stage 11 현재 진행도 Text
    public Text stage11_floor;
    //Stage 11 목표 진행도 Text
    public Text stage11_Start;

    //Stage 11 최고 기록 Text
    public Text stage11_BestTime;
    #endregion
    #region Stage 12 Object ///////////////////////////////////////////////////////////////////

    //Stage 12 Shadow
    public Shadow stage12_Start_Shadow;
    //Stage 12 Outline
    public Outline stage12_Floor_Outline;

    //Stage 12 버튼
    public Image stage12_button;

    //Stage 12 진행도 외곽선
    public Image stage12_Outline;
    //Stage 12 진행도 내용물
    public Image stage12_Innder;

    //Stage 12 아이콘
    public Image stage12_Icon;

    //Stage 12 현재 진행도 Text
    public Text stage12_floor;
    //Stage 12 목표 진행도 Text
    public Text stage12_Start;

    //Stage 12 최고 기록 Text
    public Text stage12_BestTime;
    #endregion
    #region 색 설정 ///////////////////////////////////////////////////////////////////////////
    
    /// <summary>
    /// Placed on the icon of the current, not yet finished, stage in Start.
    /// </summary>
    [HideInInspector]
    public Sprite sprites_Lock;

    /// <summary>
    /// Placed on finished stage icons through Chage_Star.
    /// </summary>
    [HideInInspector]
    public Sprite sprites_Star;

    //외곽선 켜짐 색
    [HideInInspector]
    public Color color_Outline_On = new Color(0.7645f, 0.7333f, 0.6941f);

    //내용물 켜짐 색
    [HideInInspector]
    public Color color_Innder_On = new Color(0.22745f, 0.2196f, 0.2078f);
    //텍스트 노란색
    Color text_Yellow_On = new Color(1f, 0.8784f, 0.3607f);

    //하얀색
    [HideInInspector]
    public Color whight = new Color(1, 1f, 1f);

    /// <summary>
    /// Local position and scale given to an icon once it becomes a star. Chage_Star applies them so
    /// the star sprite sits differently from the icon it replaces.
    /// </summary>
    Vector2 star_position = new Vector2(-292, -121);
    Vector3 star_Scale = new Vector3(0.6019215f, 0.6019215f,0.6019215f);
    #endregion

    /// <summary>
    /// Reads the unlocked stage N from the server row, lights stages 2..N, stars the finished ones
    /// and fills best times for stages 1..N-1. For example, N = 4 lights stages 2 to 4, stars icons
    /// 1 to 3, puts the lock sprite on icon 4 and shows three best times. With N of 1 or less, no
    /// case matches and the loop never runs, so the screen keeps its default look.
    /// </summary>
    private void Start()
    {
        //해금된 스테이지 확인
        ObscuredInt check_Stage = int.Parse(mainServer_Chr.character["rows"][0]["stage"]["N"].ToString());

        //해금된 스테이지만큼 진행도 풀기 + 스테이지 자물쇠 풀기
        switch ((int)check_Stage)
        {
            // Each StageN_On calls the one below it, so a single call here lights every stage up
            // to N. The lock sprite is set afterwards because the stage just reached is open but
            // not yet finished.
            case 2:
                {
                    Stage2_On();
                    stage2_Icon.sprite = sprites_Lock;
                }
                break;
            // Stage3_On runs Stage2_On first, so stage 1 and stage 2 are both starred before stage
            // 3 gets the lock sprite.
            case 3:
                {
                    Stage3_On();
                    stage3_Icon.sprite = sprites_Lock;
                }
                break;
            case 4:
                {
                    Stage4_On();
                    stage4_Icon.sprite = sprites_Lock;
                }
                break;
            case 5:
                {
                    Stage5_On();
                    stage5_Icon.sprite = sprites_Lock;
                }
                break;
            case 6:
                {
                    Stage6_On();
                    stage6_Icon.sprite = sprites_Lock;
                }
                break;
            case 7:
                {
                    Stage7_On();
                    stage7_Icon.sprite = sprites_Lock;
                }
                break;
            case 8:
                {
                    Stage8_On();
                    stage8_Icon.sprite = sprites_Lock;
                }
                break;
            case 9:
                {
                    Stage9_On();
                    stage9_Icon.sprite = sprites_Lock;
                }
                break;
            case 10:
                {
                    Stage10_On();
                    stage10_Icon.sprite = sprites_Lock;
                }
                break;
            case 11:
                {
                    Stage11_On();
                    stage11_Icon.sprite = sprites_Lock;
                }
                break;
            case 12:
                {
                    Stage12_On();
                    stage12_Icon.sprite = sprites_Lock;
                }
                break;
            // Value 13 runs the whole chain, then stars icon 12 too, since every stage is finished.
            case 13:
                {
                    Stage12_On();
                    stage11_Icon.sprite = sprites_Star;
                    Chage_Star(stage12_Icon);
                }
                break;
        }

        //최고 시간 풀기
        ObscuredString best_StageTime = string.Empty;

        //해금된 스테이지에 맞춰서 저장된 최고 기록 가져오기
        Text best_TimeText = null;
        // Loops over finished stages only: i runs from 0 to N-2, and i maps to stage i+1. With N =
        // 13, that covers stages 1 to 12.
        for (int i = 0; i < check_Stage-1; i++)
        {
            // Each case sets the server column name and the matching best-time Text for stage i+1.
            // Both values must stay paired.
            switch (i)
            {
                case 0:
                    {
                        best_StageTime = "stage_one";
                        best_TimeText = stage1_BestTime;

                    }
                    break;
                case 1:
                    {
                        best_StageTime = "stage_two";
                        best_TimeText = stage2_BestTime;
                    }
                    break;
                case 2:
                    {
                        best_StageTime = "stage_three";
                        best_TimeText = stage3_BestTime;
                    }
                    break;
                case 3:
                    {
                        best_StageTime = "stage_four";
                        best_TimeText = stage4_BestTime;
                    }
                    break;
                case 4:
                    {
                        best_StageTime = "stage_five";
                        best_TimeText = stage5_BestTime;
                    }
                    break;
                case 5:
                    {
                        best_StageTime = "stage_six";
                        best_TimeText = stage6_BestTime;
                    }
                    break;
                case 6:
                    {
                        best_StageTime = "stage_seven";
                        best_TimeText = stage7_BestTime;
                    }
                    break;
                case 7:
                    {
                        best_StageTime = "stage_eight";
                        best_TimeText = stage8_BestTime;
                    }
                    break;
                case 8:
                    {
                        best_StageTime = "stage_nine";
                        best_TimeText = stage9_BestTime;
                    }
                    break;
                case 9:
                    {
                        best_StageTime = "stage_ten";
                        best_TimeText = stage10_BestTime;
                    }
                    break;
                case 10:
                    {
                        best_StageTime = "stage_eleven";
                        best_TimeText = stage11_BestTime;
                    }
                    break;
                case 11:
                    {
                        best_StageTime = "stage_twelve";
                        best_TimeText = stage12_BestTime;
                    }
                    break;
            }

            //최고 기록 풀기
            ObscuredFloat check_StageTime = float.Parse(main_Server_Chr_Select.publicTable_Json["rows"][0][(string)best_StageTime]["N"].ToString());

            //첫기록 보여주기
            if (check_StageTime != 9999989.0f)
            {
                //최고 기록 = 저장된 기록 / 60, 초 = (저장 된 기록 - 분 * 60) , 밀리초 =  기록 본 기록 에서 소수점만 
                ObscuredFloat best_Min = (int)check_StageTime / 60;

                // Builds text such as "BEST TIME\n02:05:37" for a record of 125.37. Minutes are
                // 125/60 = 2, seconds are 125 - 2*60 = 5, and the fraction 0.37 formats as ".37"
                // because "#" drops the leading zero, so Substring(1) keeps "37". A stored value
                // equal to 9999989 is skipped and leaves the text unchanged.
                main_Server_Chr_Select.sb2.Append("BEST TIME\n");
                main_Server_Chr_Select.sb2.Append(string.Format("{0:00}", best_Min));
                main_Server_Chr_Select.sb2.Append(":");
                // Seconds are the whole part minus whole minutes, so they stay in the range 0 to
                // 59.
                main_Server_Chr_Select.sb2.Append((string.Format("{0:00}", (int)check_StageTime - best_Min * 60)));
                main_Server_Chr_Select.sb2.Append(":");
                // Substring(1) strips the leading dot that "{0:#.00}" produces for a value below
                // 1.
                main_Server_Chr_Select.sb2.Append((string.Format("{0:#.00}", check_StageTime - (int)check_StageTime)).Substring(1));

                // The text is taken before the builder is cleared.
                best_TimeText.text = main_Server_Chr_Select.sb2.ToString();
                // sb2 belongs to main_Server_Chr_Select and is shared. It must be emptied after
                // each stage, or the next stage's text would be appended to this one.
                main_Server_Chr_Select.sb2.Remove(0, main_Server_Chr_Select.sb2.Length);
            }
        }
    }


    //별 만들기
    public void Chage_Star(Image image)
    {
        // Changes sprite, position and scale together. Calling it again on the same icon sets the
        // same values, so repeated calls from the chain have no further effect.
        image.sprite = sprites_Star;
        image.gameObject.transform.localPosition = star_position;
        image.gameObject.transform.localScale = star_Scale;
    }

    #region Stage 2 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Base of the chain: lights stage 2 and stars stage 1. Every higher StageN_On ends up here.
    /// </summary>
    public void Stage2_On()
    {
        //그림자 키기
        stage2_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage2_Floor_Outline.enabled = true;

        //이전 스테이지 별
        Chage_Star(stage1_Icon);

        //스테이지 마크 화이트
        stage2_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage2_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage2_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage2_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage2_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage2_Start.color = whight;
        //start버튼 외곽선 화이트
        stage2_button.color = whight;
    }
    #endregion
    #region Stage 3 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Calls Stage2_On before starring icon 2, so icon 2 first gets its white colour and then
    /// becomes a star. The same pattern repeats in every higher stage.
    /// </summary>
    public void Stage3_On()
    {
        //그림자 키기
        stage3_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage3_Floor_Outline.enabled = true;

        // This recursive call lights every lower stage, so callers only need to call the highest
        // stage.
        Stage2_On();
        Chage_Star(stage2_Icon);

        //스테이지 마크 화이트
        stage3_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage3_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage3_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage3_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage3_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage3_Start.color = whight;
        //start버튼 외곽선 화이트
        stage3_button.color = whight;
    }
    #endregion
    #region Stage 4 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Same pattern as Stage3_On: lights stage 4, runs the chain for stages 2 to 3, then stars icon
    /// 3.
    /// </summary>
    public void Stage4_On()
    {
        //그림자 키기
        stage4_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage4_Floor_Outline.enabled = true;

        Stage3_On();
        Chage_Star(stage3_Icon);

        //스테이지 마크 화이트
        stage4_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage4_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage4_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage4_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage4_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage4_Start.color = whight;
        //start버튼 외곽선 화이트
        stage4_button.color = whight;
    }
    #endregion
    #region Stage 5 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 5, runs the chain below it, then stars icon 4.
    /// </summary>
    public void Stage5_On()
    {
        //그림자 키기
        stage5_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage5_Floor_Outline.enabled = true;

        Stage4_On();
        Chage_Star(stage4_Icon);

        //스테이지 마크 화이트
        stage5_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage5_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage5_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage5_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage5_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage5_Start.color = whight;
        //start버튼 외곽선 화이트
        stage5_button.color = whight;
    }
    #endregion
    #region Stage 6 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 6, runs the chain below it, then stars icon 5.
    /// </summary>
    public void Stage6_On()
    {
        //그림자 키기
        stage6_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage6_Floor_Outline.enabled = true;

        Stage5_On();
        Chage_Star(stage5_Icon);

        //스테이지 마크 화이트
        stage6_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage6_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage6_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage6_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage6_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage6_Start.color = whight;
        //start버튼 외곽선 화이트
        stage6_button.color = whight;
    }
    #endregion
    #region Stage 7 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 7, runs the chain below it, then stars icon 6.
    /// </summary>
    public void Stage7_On()
    {
        //그림자 키기
        stage7_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage7_Floor_Outline.enabled = true;

        Stage6_On();
        Chage_Star(stage6_Icon);

        //스테이지 마크 화이트
        stage7_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage7_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage7_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage7_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage7_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage7_Start.color = whight;
        //start버튼 외곽선 화이트
        stage7_button.color = whight;
    }
    #endregion
    #region Stage 8 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 8, runs the chain below it, then stars icon 7.
    /// </summary>
    public void Stage8_On()
    {
        //그림자 키기
        stage8_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage8_Floor_Outline.enabled = true;

        Stage7_On();
        Chage_Star(stage7_Icon);

        //스테이지 마크 화이트
        stage8_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage8_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage8_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage8_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage8_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage8_Start.color = whight;
        //start버튼 외곽선 화이트
        stage8_button.color = whight;
    }
    #endregion
    #region Stage 9 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 9, runs the chain below it, then stars icon 8.
    /// </summary>
    public void Stage9_On()
    {
        //그림자 키기
        stage9_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage9_Floor_Outline.enabled = true;

        Stage8_On();
        Chage_Star(stage8_Icon);

        //스테이지 마크 화이트
        stage9_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage9_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage9_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage9_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage9_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage9_Start.color = whight;
        //start버튼 외곽선 화이트
        stage9_button.color = whight;
    }
    #endregion
    #region Stage 10 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 10, runs the chain below it, then stars icon 9.
    /// </summary>
    public void Stage10_On()
    {
        //그림자 키기
        stage10_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage10_Floor_Outline.enabled = true;

        Stage9_On();
        Chage_Star(stage9_Icon);

        //스테이지 마크 화이트
        stage10_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage10_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage10_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage10_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage10_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage10_Start.color = whight;
        //start버튼 외곽선 화이트
        stage10_button.color = whight;
    }
    #endregion
    #region Stage 11 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Lights stage 11, runs the chain below it, then stars icon 10.
    /// </summary>
    public void Stage11_On()
    {
        //그림자 키기
        stage11_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage11_Floor_Outline.enabled = true;

        Stage10_On();
        Chage_Star(stage10_Icon);

        //스테이지 마크 화이트
        stage11_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage11_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage11_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage11_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage11_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage11_Start.color = whight;
        //start버튼 외곽선 화이트
        stage11_button.color = whight;
    }
    #endregion
    #region Stage 12 진행도 흰색 By. ex) 현재/전체 (숫자)
    /// <summary>
    /// Top of the chain: lights stage 12 and stars icons 1 to 11. Icon 12 itself is left for the
    /// caller to set.
    /// </summary>
    public void Stage12_On()
    {
        //그림자 키기
        stage12_Start_Shadow.enabled = true;
        //바닥 외곽선 키기
        stage12_Floor_Outline.enabled = true;

        Stage11_On();
        Chage_Star(stage11_Icon);

        //스테이지 마크 화이트
        stage12_Icon.color = whight;
        //스테이지 도착 점 외곽선 켜짐 색
        stage12_Outline.color = color_Outline_On;
        //스테이지 도착 점 내용물 켜짐 색
        stage12_Innder.color = color_Innder_On;
        //스테이지 진행도 text 화이트
        stage12_floor.color = whight;
        //스테이지 이동 거리 text 노란색
        stage12_BestTime.color = text_Yellow_On;
        //시작 버튼 text 화이트
        stage12_Start.color = whight;
        //start버튼 외곽선 화이트
        stage12_button.color = whight;
    }
    #endregion
}
